/*
 * Drives one loading overlay made of a progress slider, a title label, a tips label with a
 * next-tip button, and a cancel button. Awake makes the first instance the static Instance,
 * destroys any later copy, then finds its children; the cancel button is kept only in debug
 * builds. SetProgress and SetLabel both switch the overlay on: SetProgress shows the slider and
 * SetLabel hides it. Cancelling, by button or by Escape, hides the overlay, sets Progress back to
 * zero and raises CancelButtonClicked.
 */
using System;
using UnityEngine;

public class ProgressBar : MonoBehaviour
{
    public static ProgressBar Instance { get; private set; }

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            // Returning here stops the duplicate from overwriting Instance or wiring up its own
            // children.
            return;
        }
        Instance = this;

        _progressBarSlider = transform.GetComponentInChildren<UISlider>();
        _titleLabel = transform.FindChildRecursively("TitleLabel").GetComponent<UILabel>();
        var cancelLoadingBtn = transform.FindChildRecursively("CancelLoading").GetComponent<UIButtonAdv>();
        if (Debug.isDebugBuild)
            cancelLoadingBtn.Clicked += CancelLoadingButtonOnClick;
        else
            Destroy(cancelLoadingBtn.gameObject);

        _progressBarSlider.value = 0;

        _nextIcon.Clicked += NextIconOnClicked;
    }

    public int Progress { get; private set; }

    private UISlider _progressBarSlider;
    private UILabel _titleLabel;
    
    [SerializeField]
    private UILabel _tipsLabel;
    [SerializeField]
    private UIButtonAdv _nextIcon;

    public event Action CancelButtonClicked;
    public event Action TipsIconClicked; 

    public string TitleLabel { get
    {
        return _titleLabel.text;
    } 
    set
    {
        _titleLabel.text  = value;
    }
    }

    public virtual bool Enabled
    {
        get { return gameObject.activeSelf; }
        set
        {
            gameObject.SetActive(value);
            if(value)
            {
                // Escape leads to the same cancel path as the debug cancel button, and hiding the
                // overlay removes it again.
                PlayerInput.Instance.EscapePressed += CancelLoadingButtonOnClick;
            }
            else
            {
                PlayerInput.Instance.EscapePressed -= CancelLoadingButtonOnClick;
            }
        }
    }

    public virtual void SetProgress(int value, string text = null)
    {
        if(!Enabled)
        {
            Enabled = true;
        }

        if (!_progressBarSlider.gameObject.activeSelf)
        {
            _progressBarSlider.gameObject.SetActive(true);
        }

        // Progress keeps the raw percentage while the slider takes a fraction, so 45 becomes 0.45.
        // ForceUpdate applies the new value to the slider's visuals at once.
        Progress = value;

        if (!string.IsNullOrEmpty(text))
        {
            _titleLabel.text = text;
        }

        _progressBarSlider.value = value * 0.01f;
        _progressBarSlider.ForceUpdate();
    }

    private void CancelLoadingButtonOnClick()
    {
        Audio.PlayButtonClick();
        Enabled = false;
        Reset();
        OnCancelButtonClicked();
    }

    public void SetLabel(string text)
    {
        if (!Enabled)
        {
            Enabled = true;
        }

        _titleLabel.text = text;
        // Hiding the slider leaves the overlay showing text only; the next SetProgress shows the
        // slider again.
        _progressBarSlider.gameObject.SetActive(false);
    }

    public void Reset()
    {
        Progress = 0;
    }

    protected virtual void OnCancelButtonClicked()
    {
        if (CancelButtonClicked != null)
        {
            CancelButtonClicked();
        }
    }

    public string TipText
    {
        set { _tipsLabel.text = value; }
    }

    private void NextIconOnClicked()
    {
        Audio.PlayButtonClick();

        if (TipsIconClicked != null)
        {
            TipsIconClicked();
        }
    }
}
