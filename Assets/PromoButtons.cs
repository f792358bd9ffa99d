/*
 * Passes clicks from three buttons on to three public events, one per button. Awake subscribes
 * each button's Clicked to a private handler that raises the matching event only when it has
 * listeners, so the component adds no behaviour of its own.
 */
using System;
using UnityEngine;

public class PromoButtons : MonoBehaviour {

    public UIButtonAdv Amazon;
    public UIButtonAdv AppStore;
    public UIButtonAdv BlackBerry;

    public event Action AmazonButtonClicked;
    public event Action AppStoreButtonClicked;
    public event Action BlackBerryButtonClicked;

    public bool Enabled
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    private void AmazonOnClick()
    {
        if (AmazonButtonClicked != null)
        {
            AmazonButtonClicked();
        }
    }

    private void AppStoreOnClick()
    {
        if (AppStoreButtonClicked != null)
        {
            AppStoreButtonClicked();
        }
    }

    private void BlackBerryOnClick()
    {
        if (BlackBerryButtonClicked != null)
        {
            BlackBerryButtonClicked();
        }
    }

    void Awake()
    {
        AppStore.Clicked += AppStoreOnClick;
        Amazon.Clicked += AmazonOnClick;
        BlackBerry.Clicked += BlackBerryOnClick;
    }
}
