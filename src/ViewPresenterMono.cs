using UnityEngine;

/// <summary>
/// Base of every presenter. It sits on the same object as its view V, which adds it in Awake, and
/// takes the view's events in Execute.
/// </summary>
public class ViewPresenterMono<P, V> : MonoBehaviour where P : ViewPresenterMono<P, V> where V : ViewMono
{
    public static P Instance;
    public V ViewComponent;

    protected virtual void Awake()
    {
        Instance = (P)this;
        ViewComponent = GetComponent<V>();
        ViewComponent.presenter = Execute;
    }

    void Start()
    {
        InitPanel();
    }

    protected virtual void InitPanel()
    {
        HidePanel();
    }

    public virtual void ShowPanel()
    {
        ViewComponent.ShowPanel();
    }

    public virtual void HidePanel()
    {
        ViewComponent.HidePanel();
    }

    protected virtual void Execute(ViewEvent ve, object o)
    {
    }
}
