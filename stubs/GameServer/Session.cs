// Stand-in for the game's server (not the real server): one client connection. It reads the
// client's actions (4-byte big-endian length + pMessage, through LorleTix as the client frames
// them), answers each with the events that the client's handlers read, and relays to the others.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using ProtoBuf;
using protocol;

namespace GameServer
{
    internal sealed class Session
    {
        private static int _lastId;

        // pMessage's payload properties by field number: an event's payload goes in the field
        // whose number is the event's type value.
        private static readonly Dictionary<int, PropertyInfo> Payloads = typeof(pMessage).GetProperties()
            .Where(p => p.GetCustomAttribute<ProtoMemberAttribute>() != null && p.Name != "type")
            .ToDictionary(p => p.GetCustomAttribute<ProtoMemberAttribute>().Tag);

        public readonly int Id;
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly BlockingCollection<byte[]> _outbox = new BlockingCollection<byte[]>();
        private Account _account;

        public Session(TcpClient client)
        {
            Id = Interlocked.Increment(ref _lastId);
            _client = client;
            _stream = client.GetStream();
        }

        private string Who { get { return "[#" + Id + " " + (_account == null ? "-" : _account.Label) + "]"; } }

        public void Run()
        {
            Program.Log(Who + " connected from " + _client.Client.RemoteEndPoint);
            new Thread(WriteLoop) { IsBackground = true, Name = "writer " + Id }.Start();
            string reason = "closed by the client";
            try
            {
                while (true)
                {
                    var message = (pMessage)new LorleTix().DeserializeWithLengthPrefix(
                        _stream, null, typeof(pMessage), PrefixStyle.Fixed32BigEndian, 0);
                    if (message == null)
                        break;
                    lock (World.Sync)
                    {
                        string who = Who, summary;
                        try { summary = Handle(message); }
                        catch (Exception e) { summary = "failed: " + e.GetType().Name + ": " + e.Message; }
                        Program.Log(who + " " + message.type + " " + summary);
                        World.Save();
                    }
                }
            }
            catch (Exception e)
            {
                reason = e.GetType().Name + ": " + e.Message;
            }
            lock (World.Sync)
            {
                string who = Who;
                Dropped();
                Program.Log(who + " disconnected (" + reason + ")");
            }
            _outbox.CompleteAdding();
            _client.Close();
        }

        private void WriteLoop()
        {
            try
            {
                foreach (var frame in _outbox.GetConsumingEnumerable())
                    _stream.Write(frame, 0, frame.Length);
            }
            catch (Exception)
            {
                // The client is gone: the reader still reads what it sent first, then ends and cleans up.
            }
        }

        private static pMessage Event(pMessage.Type type, object payload)
        {
            var message = new pMessage { type = type };
            Payloads[(int)type].SetValue(message, payload);
            return message;
        }

        // Frames the event now (under the state lock) and queues it for this connection's writer.
        private void Send(pMessage message)
        {
            var ms = new MemoryStream();
            new LorleTix().SerializeWithLengthPrefix(ms, message, typeof(pMessage), PrefixStyle.Fixed32BigEndian, 0);
            try { _outbox.Add(ms.ToArray()); }
            catch (InvalidOperationException) { }   // the connection is closing
        }

        private static void SendTo(IEnumerable<Account> players, pMessage message)
        {
            foreach (var p in players)
                p.Connection.Send(message);
        }

        private List<Account> Others()
        {
            return World.PlayersOnMap().Where(p => p != _account).ToList();
        }

        private static string Str(pChunkPosition c) { return "(" + c.x + "," + c.z + ")"; }

        private static string Str(pPlayerPosition p)
        {
            return string.Format(CultureInfo.InvariantCulture, "chunk {0} at ({1:0.##},{2:0.##},{3:0.##})",
                                 Str(p.chunk_position), p.x, p.y, p.z);
        }

        private string Handle(pMessage m)
        {
            switch (m.type)
            {
                case pMessage.Type.SETUP_PROTOCOL_ACTION when World.CriticalUpdate:
                    Send(Event(pMessage.Type.SETUP_PROTOCOL_FAILED_EVENT, new pSetupProtocolFailedEvent()));
                    return "version " + m.setup_protocol_action.protocol_version + " -> failed: critical update";
                case pMessage.Type.SETUP_PROTOCOL_ACTION:
                    Send(Event(pMessage.Type.SETUP_PROTOCOL_SUCCEEDED_EVENT,
                               new pSetupProtocolSucceededEvent { protocol_settings = World.Settings }));
                    return "version " + m.setup_protocol_action.protocol_version + " -> settings sent";
                case pMessage.Type.PING_ACTION:
                    Send(Event(pMessage.Type.PING_EVENT, new pPingEvent()));
                    return "-> pong";
                case pMessage.Type.REGISTER_ACTION:
                    return Register(m.register_action);
                case pMessage.Type.LOGIN_ACTION:
                    return Login(m.login_action);
                case pMessage.Type.RESTORE_USER_SESSION_ACTION:
                    return Restore(m.restore_user_session_action);
            }

            if (_account == null)
            {
                if (m.type == pMessage.Type.JOIN_MAP_ACTION)
                    Send(Event(pMessage.Type.JOIN_MAP_FAILED_EVENT, new pJoinMapFailedEvent { error_code = ActionError.USER_NOT_LOGGED_IN }));
                else
                    Send(Event(pMessage.Type.ILLEGAL_ACTION_EVENT, new pIllegalActionEvent { error_code = ActionError.USER_NOT_LOGGED_IN }));
                return "-> failed USER_NOT_LOGGED_IN";
            }

            switch (m.type)
            {
                case pMessage.Type.JOIN_MAP_ACTION:
                    return JoinMap(m.join_map_action);
                case pMessage.Type.LEAVE_MAP_ACTION:
                    LeaveMap(true);
                    return "-> left the map";
                case pMessage.Type.LOGOUT_ACTION:
                    LeaveMap(true);
                    _account.SessionSecret = 0;
                    _account.Connection = null;
                    _account = null;
                    return "-> logged out";
                case pMessage.Type.SUBSCRIBE_CHUNKS_ACTION:
                    foreach (var c in m.subscribe_chunks_action.chunk_positions)
                    {
                        _account.Chunks.Add((c.x, c.z));
                        Send(Event(pMessage.Type.CHUNK_DATA_EVENT, World.ChunkData(c.x, c.z)));
                    }
                    return m.subscribe_chunks_action.chunk_positions.Count + " chunks -> chunk data sent";
                case pMessage.Type.UNSUBSCRIBE_CHUNKS_ACTION:
                    foreach (var c in m.unsubscribe_chunks_action.chunk_positions)
                        _account.Chunks.Remove((c.x, c.z));
                    return m.unsubscribe_chunks_action.chunk_positions.Count + " chunks";
                case pMessage.Type.CHANGE_NICKNAME_ACTION:
                    return ChangeNickname(m.change_nickname_action.nickname);
                case pMessage.Type.CHANGE_SKIN_ACTION:
                    return ChangeSkin(m.change_skin_action.skin);
            }

            if (!_account.OnMap)
            {
                Send(Event(pMessage.Type.ILLEGAL_ACTION_EVENT, new pIllegalActionEvent { error_code = ActionError.MAP_NOT_JOINED }));
                return "-> failed MAP_NOT_JOINED";
            }

            switch (m.type)
            {
                case pMessage.Type.PUT_BLOCK_ACTION:
                    return PutBlock(m.put_block_action);
                case pMessage.Type.USE_BLOCK_ACTION:
                    return UseBlock(m.use_block_action);
                case pMessage.Type.PLAYER_MOVE_ACTION:
                    _account.Position = m.player_move_action.player_position;
                    SendTo(Others(), MoveEvent());
                    return Str(_account.Position) + " yaw " + _account.Position.yaw + " pitch " + _account.Position.pitch
                           + " at " + m.player_move_action.moved_at + " ms";
                case pMessage.Type.TELEPORT_ACTION:
                {
                    var c = m.teleport_action.chunk_position;
                    _account.Position = World.StandingPosition(c.x, c.z);
                    Send(Event(pMessage.Type.TELEPORT_SUCCEEDED_EVENT, new pTeleportSucceededEvent { player_position = _account.Position }));
                    SendTo(Others(), MoveEvent());
                    return "to " + Str(c) + " -> " + Str(_account.Position);
                }
                case pMessage.Type.HAND_ACTION:
                {
                    var h = m.hand_action;
                    if (h.gesture == HandGesture.CHANGE_WEAPON)
                        _account.Weapon = h.weapon;
                    SendTo(Others(), Event(pMessage.Type.HAND_EVENT,
                                           new pHandEvent { player_id = _account.Id, gesture = h.gesture, weapon = h.weapon }));
                    return h.gesture + " weapon " + h.weapon;
                }
                case pMessage.Type.CHAT_ACTION:
                {
                    var text = m.chat_action.message;
                    if (string.IsNullOrWhiteSpace(text) || text.Length > World.Settings.max_chat_message_length)
                    {
                        Send(Event(pMessage.Type.CHAT_FAILED_EVENT, new pChatFailedEvent { error_code = ActionError.INVALID_CHAT_MESSAGE }));
                        return "length " + (text ?? "").Length + " -> failed INVALID_CHAT_MESSAGE";
                    }
                    var players = World.PlayersOnMap().ToList();
                    SendTo(players, Event(pMessage.Type.CHAT_EVENT, new pChatEvent { player_id = _account.Id, message = text }));
                    return "\"" + text + "\" -> sent to " + players.Count;
                }
            }
            Send(Event(pMessage.Type.ILLEGAL_ACTION_EVENT, new pIllegalActionEvent { error_code = ActionError.ACTION_UNSUPPORTED }));
            return "-> failed ACTION_UNSUPPORTED";
        }

        private pMessage MoveEvent()
        {
            return Event(pMessage.Type.PLAYER_MOVE_EVENT,
                         new pPlayerMoveEvent { player_id = _account.Id, player_position = _account.Position });
        }

        private static pMessage NeighbourAdded(Account a)
        {
            return Event(pMessage.Type.NEIGHBOUR_ADDED_EVENT, new pNeighbourAddedEvent
            {
                player_id = a.Id, player_position = a.Position, player_nickname = a.Nickname,
                player_weapon = a.Weapon, player_skin = a.Skin,
            });
        }

        private string Register(pRegisterAction r)
        {
            var guest = r.guest_register_credentials;
            var facebook = r.facebook_register_credentials;
            string deviceId = guest != null ? guest.device_id : facebook != null ? facebook.device_id : null;
            string nickname = guest != null ? guest.nickname : facebook != null ? facebook.nickname : null;
            var error = !string.IsNullOrEmpty(nickname) ? World.CheckNickname(nickname, null)
                      : World.AskNickname ? ActionError.NICKNAME_EXISTS : (ActionError?)null;
            if (error != null)
            {
                Send(Event(pMessage.Type.REGISTER_FAILED_EVENT, new pRegisterFailedEvent { error_code = error.Value }));
                return "nickname \"" + nickname + "\" -> failed " + error;
            }
            var a = World.Register(nickname);   // an empty nickname gets "Player<id>"
            var e = new pRegisterSucceededEvent { type = r.type };
            if (r.type == pCredentialsType.FACEBOOK)
                e.facebook_login_credentials = new pFacebookLoginCredentials { id = a.Id, auth_key = a.AuthKey, device_id = deviceId ?? "" };
            else
                e.guest_login_credentials = new pGuestLoginCredentials { id = a.Id, auth_key = a.AuthKey, device_id = deviceId ?? "" };
            Send(Event(pMessage.Type.REGISTER_SUCCEEDED_EVENT, e));
            return "nickname \"" + nickname + "\" -> registered " + a.Label;
        }

        private string Login(pLoginAction l)
        {
            var guest = l.guest_login_credentials;
            var facebook = l.facebook_login_credentials;
            long id = guest != null ? guest.id : facebook != null ? facebook.id : -1;
            string key = guest != null ? guest.auth_key : facebook != null ? facebook.auth_key : null;
            Account a;
            if (!World.Accounts.TryGetValue(id, out a) || a.AuthKey != key)
            {
                Send(Event(pMessage.Type.LOGIN_FAILED_EVENT, new pLoginFailedEvent { error_code = ActionError.BAD_CREDENTIALS }));
                return "id " + id + " -> failed BAD_CREDENTIALS";
            }
            string note = Attach(a, true);
            a.SessionSecret = World.NewSecret();
            a.RejoinOnRestore = false;
            Send(Event(pMessage.Type.LOGIN_SUCCEEDED_EVENT,
                       new pLoginSucceededEvent { user_account_info = a.Info(), session_secret = a.SessionSecret }));
            return "id " + id + " -> logged in as " + a.Label + note;
        }

        private string Restore(pRestoreUserSessionAction r)
        {
            Account a;
            if (!World.Accounts.TryGetValue(r.user_id, out a) || a.SessionSecret == 0 || a.SessionSecret != r.session_secret)
            {
                Send(Event(pMessage.Type.RESTORE_USER_SESSION_FAILED_EVENT,
                           new pRestoreUserSessionFailedEvent { error_code = ActionError.RESTORE_USER_SESSION_FAILED }));
                return "user " + r.user_id + " -> failed";
            }
            string note = Attach(a, false);
            Send(Event(pMessage.Type.RESTORE_USER_SESSION_SUCCEEDED_EVENT,
                       new pRestoreUserSessionSucceededEvent { user_account_info = a.Info() }));
            if (a.RejoinOnRestore && a.Position != null)
            {
                // The client does not join again after a reconnect: it is put back where it was.
                a.RejoinOnRestore = false;
                EnterMap();
                note += ", back on the map at " + Str(a.Position);
            }
            return "user " + r.user_id + " -> restored" + note;
        }

        // Binds this connection to the account; an older connection of the account loses it.
        private string Attach(Account a, bool tellOlder)
        {
            string note = "";
            if (_account != null && _account != a)
            {
                LeaveMap(true);
                _account.Connection = null;
            }
            var older = a.Connection;
            if (older != null && older != this)
            {
                if (!tellOlder)
                    older.Dropped();    // a restore: the older connection is a dead one not yet noticed
                else
                {
                    older.LeaveMap(true);
                    older._account = null;
                    older.Send(Event(pMessage.Type.REMOTE_LOGOUT_EVENT,
                                     new pRemoteLogoutEvent { reason = pRemoteLogoutReason.LOGIN_FROM_ANOTHER_CLIENT }));
                    note = ", connection #" + older.Id + " logged out remotely";
                }
            }
            _account = a;
            a.Connection = this;
            return note;
        }

        private string JoinMap(pJoinMapAction j)
        {
            if (_account.OnMap)
                LeaveMap(false);
            if (!j.should_restore_last_position || _account.Position == null)
                _account.Position = World.StandingPosition(0, 0);
            Send(Event(pMessage.Type.JOIN_MAP_SUCCEEDED_EVENT, new pJoinMapSucceededEvent { player_position = _account.Position }));
            int others = EnterMap();
            return (j.should_restore_last_position ? "restore" : "spawn") + " -> " + Str(_account.Position) + ", " + others + " neighbours";
        }

        // Puts the account on the map: it learns of the players there, and they of it.
        private int EnterMap()
        {
            var others = Others();
            _account.OnMap = true;
            foreach (var o in others)
            {
                Send(NeighbourAdded(o));
                o.Connection.Send(NeighbourAdded(_account));
            }
            return others.Count;
        }

        private void LeaveMap(bool forgetChunks)
        {
            if (_account == null)
                return;
            if (_account.OnMap)
            {
                _account.OnMap = false;
                SendTo(Others(), Event(pMessage.Type.NEIGHBOUR_REMOVED_EVENT, new pNeighbourRemovedEvent { player_id = _account.Id }));
            }
            if (forgetChunks)
                _account.Chunks.Clear();
        }

        // A dropped connection leaves the map like LEAVE_MAP_ACTION; the session stays restorable.
        private void Dropped()
        {
            if (_account == null)
                return;
            _account.RejoinOnRestore = _account.OnMap;
            LeaveMap(false);
            _account.Connection = null;
            _account = null;
        }

        private List<Account> Subscribers(pChunkPosition c)
        {
            return Others().Where(p => p.Chunks.Contains((c.x, c.z))).ToList();
        }

        private static pMessage PutBlockEvent(pChunkPosition c, int index, int tdl)
        {
            return Event(pMessage.Type.PUT_BLOCK_EVENT, new pPutBlockEvent { chunk_position = c, block_id = index, block_tdl = tdl });
        }

        private static bool IsDoor(int tdl)
        {
            int type = tdl & 0xFFFF;
            return type == World.WoodDoor || type == World.IronDoor;
        }

        // A door's lower half (data bit 3 clear) below the chunk's top, where its upper half goes.
        private static bool IsLowerDoorHalf(int tdl, int index)
        {
            return IsDoor(tdl) && (tdl >> 16 & 8) == 0 && (index & 255) < 255;
        }

        // The sender has already changed the block on its own map (no echo): the others subscribed to the chunk get it.
        private string PutBlock(pPutBlockAction p)
        {
            var c = p.chunk_position;
            int index = p.block_id, tdl = p.block_tdl & 0xFFFFFF;
            string what = "chunk " + Str(c) + " block " + index + " type " + (tdl & 0xFFFF) + " data " + (tdl >> 16 & 0xFF);
            ActionError? error = World.IsSpawn(c.x, c.z) ? ActionError.SPAWN_ZONE_RESTRICTION
                               : index < 0 || index > 0xFFFF ? ActionError.INVALID_BLOCK_INDEX : (ActionError?)null;
            if (error != null)
            {
                Send(Event(pMessage.Type.PUT_BLOCK_FAILED_EVENT, new pPutBlockFailedEvent { error_code = error.Value }));
                return what + " -> failed " + error;
            }
            var subscribers = Subscribers(c);
            int old = World.BlockAt(c.x, c.z, index);
            World.SetBlock(c.x, c.z, index, tdl);
            SendTo(subscribers, PutBlockEvent(c, index, tdl));
            // The client sends only a door's lower half (data bit 3 clear), put or removed; the upper half has bit 3 set.
            if (IsLowerDoorHalf(tdl, index))
            {
                int upper = tdl | (8 << 16);
                World.SetBlock(c.x, c.z, index + 1, upper);
                SendTo(subscribers, PutBlockEvent(c, index + 1, upper));
            }
            else if (IsLowerDoorHalf(old, index) && IsDoor(World.BlockAt(c.x, c.z, index + 1)))
            {
                World.SetBlock(c.x, c.z, index + 1, 0);
                SendTo(subscribers, PutBlockEvent(c, index + 1, 0));
            }
            return what + " -> sent to " + subscribers.Count;
        }

        // DoorBlock toggles data bit 2 of both halves on the user's map and sends the lower half.
        private string UseBlock(pUseBlockAction u)
        {
            var c = u.chunk_position;
            int index = u.block_id;
            string what = "chunk " + Str(c) + " block " + index;
            int tdl = index < 0 || index > 0xFFFF ? 0 : World.BlockAt(c.x, c.z, index);
            if (!IsDoor(tdl))
            {
                Send(Event(pMessage.Type.USE_BLOCK_FAILED_EVENT, new pUseBlockFailedEvent { error_code = ActionError.UNUSABLE_BLOCK_USED }));
                return what + " -> failed UNUSABLE_BLOCK_USED";
            }
            var subscribers = Subscribers(c);
            for (int i = index; i <= Math.Min(index + 1, index | 255); i++)
            {
                int half = World.BlockAt(c.x, c.z, i);
                if ((half & 0xFFFF) != (tdl & 0xFFFF))
                    continue;
                half ^= 4 << 16;
                World.SetBlock(c.x, c.z, i, half);
                SendTo(subscribers, PutBlockEvent(c, i, half));
            }
            return what + " -> door toggled, sent to " + subscribers.Count;
        }

        private string ChangeNickname(string nickname)
        {
            var error = World.CheckNickname(nickname, _account);
            if (error != null)
            {
                Send(Event(pMessage.Type.CHANGE_NICKNAME_FAILED_EVENT, new pChangeNicknameFailedEvent { error_code = error.Value }));
                return "\"" + nickname + "\" -> failed " + error;
            }
            _account.Nickname = nickname;
            Send(Event(pMessage.Type.CHANGE_NICKNAME_SUCCEEDED_EVENT, new pChangeNicknameSucceededEvent()));
            return "\"" + nickname + "\" -> changed";
        }

        private string ChangeSkin(int skin)
        {
            if (skin < 0 || skin >= World.SkinCount || World.RefuseSkin)
            {
                Send(Event(pMessage.Type.CHANGE_SKIN_FAILED_EVENT, new pChangeSkinFailedEvent { error_code = ActionError.INVALID_REQUEST }));
                return skin + " -> failed INVALID_REQUEST";
            }
            _account.Skin = skin;
            // No success event: the client registers no handler for it.
            return skin + " -> changed";
        }
    }
}
