/*
 * A tip panel: TipView adds its presenter in Awake, and UpdateTipMessage shows the panel, writes
 * the message into txtTip and schedules HidePanel.
 */
using UnityEngine;

public class TipView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<TipViewPresenter>();
    }
}

public class TipViewPresenter : ViewPresenterMono<TipViewPresenter, TipView>
{
    /// <summary>
    /// Shows msg for 1.5 s.
    /// </summary>
    public void UpdateTipMessage(string msg)
    {
        ShowPanel();
        ViewComponent.TextDict["txtTip"].text = msg;
        Invoke("HidePanel", 1.5f);
    }
}
