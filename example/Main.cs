/*
 * Drives the menu scene from console input. Main builds the scene once, then passes each typed
 * line to Run. Run switches on the first word and acts for the player's events: clicks go through
 * Button.onClick, taps through EventTriggerListener, drags through MapView's Down and Drag, and
 * "over" fills and opens the race-end panel. Topmost finds its target by name among active objects
 * with a nonzero x scale, and Show prints what can be seen.
 */
using System;
using System.Linq;
using IL.Tool;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Starts the menu scene and plays the player's part from typed commands (see README.md).
/// </summary>
public static class Host
{
    public static void Main()
    {
        Console.WriteLine("commands: click NAME, tap NAME, drag DX DY, wait S, over ..., show, quit");
        Scene.Build();
        string line;
        // The loop stops at end of input as well as on "quit"; spaces around quit are ignored.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // An empty or all-space line gives no words, so the switch gets "" and reports an unknown
        // command.
        switch (words.Length == 0 ? "" : words[0])
        {
            case "click":
                Button button = Topmost<Button>(words[1]);
                if (button == null)
                    Console.WriteLine("no button " + words[1] + " to click");
                else
                    button.onClick.Invoke();
                break;
            case "tap":
                // OnPointerClick passes the object to the listener's onClick delegate, as a real
                // tap would.
                Topmost<EventTriggerListener>(words[1]).OnPointerClick(new PointerEventData());
                break;
            case "drag":
                // What the map's EventTrigger does: a press at (0, 0), then a drag to (DX, DY).
                MapView map = ViewPresenterMono<MapViewPresenter, MapView>.Instance.ViewComponent;
                map.Down(new PointerEventData());
                map.Drag(new PointerEventData { position = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0) });
                // Prints the local position of imgMaps so the effect of the drag can be read.
                Console.WriteLine("imgMaps at " + map.ImgDict["imgMaps"].transform.localPosition);
                break;
            case "wait":
                Engine.Wait(float.Parse(words[1]));
                break;
            case "over":
                // What the race does at its end.
                float[] n = words.Skip(3).Select(float.Parse).ToArray();
                OverViewPresenter over = ViewPresenterMono<OverViewPresenter, OverView>.Instance;
                // Input is "over WIN TIMEOVER" followed by nine numbers: score, coins, distance,
                // misses, high speed, then the four coin counts. For example, "over true false 120
                // 300 5.5 3 88 10 20 30 40" gives score 120 and distance 5.5. The integer slots
                // are cast from float, so 3.9 becomes 3.
                over.UpdateOverInfo((int)n[0], (int)n[1], n[2], n[3], n[4], (int)n[5], (int)n[6], (int)n[7], (int)n[8]);
                // The labels are filled before Show opens the panel.
                over.Show(bool.Parse(words[1]), bool.Parse(words[2]));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    // The topmost shown object of that name; one scaled to 0 can't be seen or tapped.
    static T Topmost<T>(string name) where T : Component
    {
        // LastOrDefault takes the last match in the depth-first child order, which under Scene's
        // drawing order is the one drawn on top. For a Text or an Image, the as-cast gives null,
        // and null != false is true, so only Buttons are checked for interactable.
        return Scene.Root.GetComponentsInChildren<T>(false).LastOrDefault(c => c.gameObject.name == name
            && c.transform.localScale.x != 0 && (c as Button)?.interactable != false);
    }

    static void Show()
    {
        foreach (ViewMono view in Scene.Root.GetComponentsInChildren<ViewMono>(false))
        {
            Console.WriteLine(view.gameObject.name);
            // An object with several components can print several lines, such as a paint swatch,
            // which has a Button and an Image.
            foreach (Component c in view.gameObject.GetComponentsInChildren<Component>(false).Where(c => c.transform.localScale.x != 0))
            {
                if (c is Text)
                    Console.WriteLine("  txt " + c.gameObject.name + " " + ((Text)c).text);
                if (c is Button)
                    Console.WriteLine("  btn " + c.gameObject.name + (((Button)c).interactable ? "" : " shut"));
                if (c is Image)
                    Console.WriteLine("  img " + c.gameObject.name + " " + ((Image)c).sprite?.name);
            }
            CarsView cars = view as CarsView;
            // CurrCarObj is set by CarsView.ShowCar. The line is printed only when that model is
            // active.
            if (cars != null && cars.CurrCarObj.activeInHierarchy)
                Console.WriteLine("  car " + cars.CurrCarObj.name + " " + cars.CurrCarObj.GetComponent<PlayShare>().bodyMaterial.GetColor("_DiffuseColor"));
        }
    }
}
