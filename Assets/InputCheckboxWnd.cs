/*
 * Adds a toggle to InputWnd and exposes its value as Checked.
 */
using UnityEngine;

public class InputCheckboxWnd : InputWnd
{
    public UIToggle Checkbox;

    public bool Checked
    {
        set { Checkbox.value = value; }
        get { return Checkbox.value; }
    }
}
