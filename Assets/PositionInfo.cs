/*
 * Shows the player's facing direction, current chunk coordinates and that chunk's time-to-live in
 * a HUD bar. A coroutine started in Start, and restarted whenever Enabled turns the object back
 * on, refreshes the labels about every half second. In debug builds an extra label shows the
 * player's block position and can be toggled with Tab; other builds destroy that label. Clicking
 * the bar raises PositionBarClicked.
 */
using System;
using System.Collections;
using UnityEngine;

public class PositionInfo : MonoBehaviour
{
    [SerializeField] private UILabel _directionLabel;
    [SerializeField] private UILabel _chunkLabelX;
    [SerializeField] private UILabel _chunkLabelZ;
    [SerializeField] private UILabel _ttlLabel;
    [SerializeField] private UILabel _positionLabel;

    private Player _player;

    public event Action PositionBarClicked;

    public int Height
    {
        // The height comes from the Background sprite that shares a parent with the direction
        // label.
        get { return _directionLabel.transform.parent.FindChild("Background").GetComponent<UISprite>().height; }
    }

    public bool Enabled
    {
        get { return gameObject.activeSelf; }
        set
        {
            bool wasActive = gameObject.activeSelf;
            gameObject.SetActive(value);

            // Unity stops a GameObject's coroutines when it is deactivated, so the update loop is
            // started again only on an inactive-to-active change.
            if (value && !wasActive)
            {
                StartCoroutine(UpdateLabel());
            }
        }
    }

    private void Start()
    {
        _player = Player.Instance;
        StartCoroutine(UpdateLabel());

        if (Debug.isDebugBuild)
        {
            // DEBUG_INFO defaults to 1, so the position label stays visible unless the preference
            // is set to 0.
            if (PlayerPrefs.GetInt("DEBUG_INFO", 1) == 0)
            {
                _positionLabel.gameObject.SetActive(false);
            }
        }
        else
        {
            Destroy(_positionLabel.gameObject);
        }

        // The click listener sits on the parent of the chunk X label, so a click anywhere on that
        // bar raises the event.
        UIEventListener.Get(_chunkLabelX.transform.parent.gameObject).onClick += (go) => OnPositionBarClicked();
    }

    private IEnumerator UpdateLabel()
    {
        while (true)
        {
            // While the player has no chunk, the labels keep their old text and the loop only
            // waits.
            if (_player.Chunk != null)
            {
                _directionLabel.text = _player.GetPlayerDirection().ToString();
                _chunkLabelX.text = _player.Chunk.Position.X.ToString();
                _chunkLabelZ.text = _player.Chunk.Position.Z.ToString();

                // TTL is read as milliseconds, and a spawn chunk always shows zero. For example,
                // 90,061,000 ms is 1 day, 1 h, 1 min, 1 s, so the branch below shows days plus
                // hours and minutes. Anything under a day shows hours, minutes and seconds.
                var time = TimeSpan.FromMilliseconds(_player.Chunk.IsSpawnChunk ? 0 : _player.Chunk.TTL);
                string ttlValue;
                if (time.Days > 0)
                {
                    ttlValue = string.Format("{0}? {1:00}:{2:00}", time.Days, time.Hours, time.Minutes);
                }
                else
                {
                    ttlValue = string.Format("{0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
                }

                _ttlLabel.text = ttlValue;

                if (Debug.isDebugBuild)
                {
                    // Holding Tab flips the label once per loop pass, so it alternates while the
                    // key is held.
                    if (Input.GetKey(KeyCode.Tab))
                    {
                        _positionLabel.gameObject.SetActive(!_positionLabel.gameObject.activeSelf);
                    }

                    _positionLabel.text = string.Format("{0}, {1}, {2}", _player.Position3i.x, _player.Position3i.y, _player.Position3i.z);
                    // In debug builds this wait adds to the one below, so each loop pass takes
                    // about one second.
                    yield return new WaitForSeconds(0.5f);
                }
            }

            yield return new WaitForSeconds(0.5f);
        }
    }

    private void OnPositionBarClicked()
    {
        if (PositionBarClicked != null) PositionBarClicked();
    }
}
