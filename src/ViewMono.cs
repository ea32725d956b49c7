using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every panel. Looks up its images, texts and buttons by object name and hands each
/// button press to HandButton, which turns it into a ViewEvent for the presenter.
/// </summary>
public class ViewMono : MonoBehaviour
{
    public Dictionary<string, Image> ImgDict = new Dictionary<string, Image>();
    public Dictionary<string, Text> TextDict = new Dictionary<string, Text>();
    public Dictionary<string, Button> ButtonDict = new Dictionary<string, Button>();
    // Set by the presenter on the same object: its Execute.
    public System.Action<ViewEvent, object> presenter;

    protected virtual void Awake()
    {
        foreach (Image img in gameObject.GetComponentsInChildren<Image>(true))
            ImgDict[img.gameObject.name] = img;
        foreach (Text txt in gameObject.GetComponentsInChildren<Text>(true))
            TextDict[txt.gameObject.name] = txt;
        foreach (Button btn in gameObject.GetComponentsInChildren<Button>(true))
        {
            ButtonDict[btn.gameObject.name] = btn;
            btn.onClick.AddListener(() => HandButton(btn.gameObject));
        }
    }

    public virtual void ShowPanel()
    {
        gameObject.SetActive(true);
    }

    public virtual void HidePanel()
    {
        gameObject.SetActive(false);
    }

    protected virtual bool HandButton(GameObject btn)
    {
        return false;
    }

    protected void OnSendMessage(ViewEvent ve, object o)
    {
        presenter(ve, o);
    }
}
