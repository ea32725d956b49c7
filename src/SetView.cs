/*
 * Settings panel. The view turns btnMusic and btnBack into events, and the presenter below
 * switches the music volume with its label and hides the panel.
 */
using UnityEngine;

public class SetView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<SetViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case "btnMusic":
                OnSendMessage(ViewEvent.Music, null);
                break;
            case "btnBack":
                OnSendMessage(ViewEvent.Back, null);
                break;
        }
        return true;
    }
}

public class SetViewPresenter : ViewPresenterMono<SetViewPresenter, SetView>
{
    public void ShowSeting()
    {
        // Only opens the panel; the label keeps whatever the last toggle wrote.
        ShowPanel();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Music:
                // Switches the music off, or back on.
                SoundManager.Instance.BGMVolume = SoundManager.Instance.BGMVolume == 1 ? 0 : 1;
                // Read after the change. Any volume other than 1, such as 0.5, becomes 1 on the
                // first press and shows "On".
                ViewComponent.TextDict["txtMusic"].text = SoundManager.Instance.BGMVolume == 1 ? "On" : "Off";
                break;
            case ViewEvent.Back:
                // Hides only this panel.
                HidePanel();
                break;
        }
    }
}
