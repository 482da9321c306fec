using UnityEngine;

/// <summary>
/// Contract for a view that is shown or hidden without a target and reports its type.
/// </summary>
public interface ISimpleViewer
{
   System.Type  GetType {get;}
    void Show();
    void Hide();

}
