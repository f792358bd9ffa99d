using Assets.Scripts.Enums.LangResources;
using Assets.Scripts.UI.Common;
using Assets.Scripts.UI._2D.Common.Glossary;
using UnityEngine;

public class HelpWnd : MonoBehaviour
{
    public static bool IsShowing {get { return false; }}

    [SerializeField] private UIButtonAdv _doneBtn;
    [SerializeField] private UITablePositioned _table;
}
