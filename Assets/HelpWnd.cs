/*
 * Holds serialized references to a done button and a table, and IsShowing always reports false.
 */
using static Assets.Scripts.Enums.LangResources;
using UnityEngine;

public class HelpWnd : MonoBehaviour
{
    public static bool IsShowing {get { return false; }}

    [SerializeField] private UIButtonAdv _doneBtn;
    [SerializeField] private UITablePositioned _table;
}
