/*
 * Shows the room's player list in a pooled, table-laid-out window. Awake removes any list items
 * already in the table, sets the localized titles and builds the pool from the template item.
 * SetPlayers returns all pooled rows and then builds one row for the local player followed by one
 * for each entry passed in. Enabled shows or hides the window, and Close hides it and raises
 * Closed; the cancel button and Escape both lead to Close.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Localizations;
using Assets.Scripts.Tools;
using UnityEngine;

public class PlayersListWnd : MonoBehaviour
{
    [SerializeField] private UIButtonAdv _cancelButton;
    [SerializeField] private ListItem _listItem;
    [SerializeField] private UITable _table;
    [SerializeField] private UILabel _roomNameLbl;
    [SerializeField] private UIScrollView _uiScrollView;

    private GameObjectPool<ListItem> _playersListCache;

    public event Action Closed;

    public static bool IsShowing { get; private set; }

    public bool Enabled
    {
        get { return gameObject.activeSelf; }
        set
        {
            // While the window is visible, Escape is routed to the same handler as the cancel
            // button, and hiding it removes that handler again.
            IsShowing = value;
            gameObject.SetActive(value);
            // The scroll view goes back to its start each time visibility changes.
            _uiScrollView.ResetPosition();
			if (value)
			{
				PlayerInput.Instance.EscapePressed += CancelButtonOnClick;
			}
			else
			{
				PlayerInput.Instance.EscapePressed -= CancelButtonOnClick;
			}
        }
    }

    private void OnClosed()
    {
        if (Closed != null)
        {
            Closed();
        }
    }

    private void Awake()
    {
        _cancelButton.Clicked += CancelButtonOnClick;
        // Items already under the table are destroyed so that only rows taken from the pool
        // appear.
        foreach (var item in _table.GetComponentsInChildren<ListItem>())
        {
            Destroy(item.gameObject);
        }

        transform.Find("Label").GetComponentInChildren<UILabel>().text = Language.Get("GameMenuWnd_PLAYERS_LIST");
        _cancelButton.Label.text = Language.Get("Common_CANCEL");

        // The pool creates copies of the template item under the table object.
        _playersListCache = new GameObjectPool<ListItem>(_listItem.gameObject, _table.gameObject);
    }
    public void SetPlayers(Dictionary<int, PlayerInfo> players)
    {            _playersListCache.PutAll();
        
		// A temporary dictionary puts the local player's entry, labeled with a localized suffix,
		// ahead of the entries passed in.
		var tempPlayersDict = new Dictionary<int, PlayerInfo>();
		var myOwnPlayerInfo = new PlayerInfo{Id = MultiplayerClient.Instance.PlayerId, Name = OptionsStorage.PlayerName + " (" + Language.Get("PlayersListWnd_YOU")+ ")", SkinId= OptionsStorage.Skin};
        tempPlayersDict.Add(MultiplayerClient.Instance.PlayerId, myOwnPlayerInfo);
        tempPlayersDict.AddRange(players);

        int i = 0;
        foreach (var playerInfo in tempPlayersDict)
		{
			var playerListItem = _playersListCache.Get();                
			playerListItem.Text = playerInfo.Value.Name;
			// Zero-padded names keep alphabetical order equal to loop order, so row 9 is named
			// 0009 and sorts before row 10, named 0010.
			playerListItem.gameObject.name = (i++).ToString("0000");
			playerListItem.SetValue(playerInfo.Value);
		}

        // Reposition lays out the rows that were just taken from the pool.
        _table.Reposition();
    }

    private void CancelButtonOnClick()
    {
        Audio.PlayButtonClick();
        Close();
    }

    public void SetRoomName(string roomName)
    {
        _roomNameLbl.text = string.Format(Language.Get("MainMenu_ROOMNAME") + ": {0}", roomName);
    }

    public void Close()
    {
        Enabled = false;
        OnClosed();
    }
}
