/*
 * Shows a loading bar whose width grows from 0 toward 520 each time loadingaction fires;
 * LoadResources triggers it and reads currentptogress.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class LoadingPage : TargetBaseViewer<LoadingPage>
{
    [SerializeField]
    RectTransform loadingimage;

    [SerializeField]
    Text loadingtext;

    public float currentptogress = 0;

    public Action loadingaction = () => { };

    private void Start()
    {
        loadingaction += LoadingAction;
    }
    protected override void Show(LoadingPage page)
    {
        base.Show(this);

        currentptogress = 0;
    }

    void LoadingAction()
    {
        if (hidedobject.activeSelf && currentptogress< 520f)
        {
            // For example, a smoothDeltaTime of 0.02 adds 1.5; the check comes before the add, so
            // the width can stop just past 520.
            currentptogress += Time.smoothDeltaTime * 75f;
            loadingimage.sizeDelta = new Vector2(currentptogress, 230);
        }
}


}
