using UnityEngine;

/// <summary>
/// Contract for a view that is shown for a given target object, then hidden.
/// </summary>
public interface ITargetViewer
{
    System.Type GetType { get; }
    bool isHideObject { get; }
    void Show(object target);
    void Hide();
}
