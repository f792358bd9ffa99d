/*
 * Turns length-prefixed protobuf frames read from a stream into handler objects. A single
 * instance, built by the static constructor, holds a table from each pMessage.Type to a prototype
 * ProtoEvent. Parse reads one pMessage, looks up its prototype, clones it and fills the clone
 * through SetProtoEvent, so the caller gets a fresh, populated event ready for ProcessEvent.
 * Stream I/O failures reach the caller, while any other failure, an unknown type or a type mapped
 * to null yields null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using protocol;

internal class ProtoEventParser
{
    public static ProtoEventParser Instance { get; private set; }

    /// <summary>
    /// One prototype per message type; Parse only ever reads these entries and works on clones, so
    /// the stored instances never take on per-message data.
    /// </summary>
    private readonly Dictionary<pMessage.Type, ProtoEvent> _eventsMapping =
        new Dictionary<pMessage.Type, ProtoEvent>();

    private readonly LorleTix _lorleTix = new LorleTix();

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so listing a type twice would make the static
    /// constructor fail with a TypeInitializationException, and with it every later use of the
    /// class.
    /// </summary>
    private ProtoEventParser()
    {
        _eventsMapping.Add(pMessage.Type.SETUP_PROTOCOL_SUCCEEDED_EVENT, new SetupProtocolSucceeded());
        _eventsMapping.Add(pMessage.Type.SETUP_PROTOCOL_FAILED_EVENT, new SetupProtocolFailed());

        _eventsMapping.Add(pMessage.Type.LOGIN_SUCCEEDED_EVENT, new LoginSucceeded());
        _eventsMapping.Add(pMessage.Type.LOGIN_FAILED_EVENT, new LoginFailed());

        _eventsMapping.Add(pMessage.Type.NOTIFICATION_MESSAGE_EVENT, new NotificationMessageEvent());

        _eventsMapping.Add(pMessage.Type.REMOTE_LOGOUT_EVENT, new RemoteLogoutEvent());

        _eventsMapping.Add(pMessage.Type.JOIN_MAP_SUCCEEDED_EVENT, new JoinMapSucceeded());
        _eventsMapping.Add(pMessage.Type.JOIN_MAP_FAILED_EVENT, new JoinMapFailed());
        _eventsMapping.Add(pMessage.Type.CHUNK_DATA_EVENT, new ChunkDataEvent());

        _eventsMapping.Add(pMessage.Type.PUT_BLOCK_EVENT, new PutBlockEvent());
        _eventsMapping.Add(pMessage.Type.PUT_BLOCK_FAILED_EVENT, new PutBlockFailedEvent());

        _eventsMapping.Add(pMessage.Type.NEIGHBOUR_ADDED_EVENT, new NeighbourAddedEvent());
        _eventsMapping.Add(pMessage.Type.NEIGHBOUR_REMOVED_EVENT, new NeighbourRemovedEvent());

        _eventsMapping.Add(pMessage.Type.HAND_EVENT, new HandEvent());
        _eventsMapping.Add(pMessage.Type.HAND_ACTION_FAILED_EVENT, new HandActionFailedEvent());

        // A null entry marks the type as known but unhandled: Parse consumes the frame and returns
        // null for it.
        _eventsMapping.Add(pMessage.Type.USER_ACCOUNT_UPDATED_EVENT, null);

        _eventsMapping.Add(pMessage.Type.MAP_LEFT_EVENT, new MapLeftEvent());

        _eventsMapping.Add(pMessage.Type.SUBSCRIBE_CHUNKS_FAILED_EVENT, new SubscribeChunksFailedEvent());

        _eventsMapping.Add(pMessage.Type.RESTORE_USER_SESSION_FAILED_EVENT, new RestoreSessionFailedEvent());
        _eventsMapping.Add(pMessage.Type.RESTORE_USER_SESSION_SUCCEEDED_EVENT, new RestoreSessionSucceededEvent());

        _eventsMapping.Add(pMessage.Type.REGISTER_SUCCEEDED_EVENT, new RegisterSucceeded());
        _eventsMapping.Add(pMessage.Type.REGISTER_FAILED_EVENT, new RegisterFailed());
        _eventsMapping.Add(pMessage.Type.ILLEGAL_ACTION_EVENT, new IllegalActionEvent());
        // PLAYER_MOVE_EVENT is paired with EnemyMoveEvent, so searching for a handler by the type
        // name will not find this one.
        _eventsMapping.Add(pMessage.Type.PLAYER_MOVE_EVENT , new EnemyMoveEvent());

        _eventsMapping.Add(pMessage.Type.PING_EVENT, new PingEvent());
        _eventsMapping.Add(pMessage.Type.CHAT_EVENT , new ProtoChatEvent());
        _eventsMapping.Add(pMessage.Type.CHAT_FAILED_EVENT, new ProtoChatFailedEvent());
        _eventsMapping.Add(pMessage.Type.POSITION_CHANGED_EVENT, new PositionChangedEvent());

        _eventsMapping.Add(pMessage.Type.PLAYER_MOVE_FAILED_EVENT, new PlayerMoveFailedEvent());

        _eventsMapping.Add(pMessage.Type.CHANGE_NICKNAME_FAILED_EVENT, new ChangeNicknameFailedEvent());
        _eventsMapping.Add(pMessage.Type.CHANGE_NICKNAME_SUCCEEDED_EVENT, new ChangeNicknameSucceededEvent());

        _eventsMapping.Add(pMessage.Type.CHANGE_SKIN_FAILED_EVENT, new ChangeSkinFailedEvent());

        _eventsMapping.Add(pMessage.Type.TELEPORT_FAILED_EVENT, new TeleportFailedEvent());
        _eventsMapping.Add(pMessage.Type.TELEPORT_SUCCEEDED_EVENT, new TeleportSuccededEvent());
        _eventsMapping.Add(pMessage.Type.USE_BLOCK_FAILED_EVENT, new UseBlockFailed());
    }

    /// <summary>
    /// Reads one frame per call. Null comes back when nothing is deserialized, when the type maps
    /// to null, or when decoding or lookup throws anything other than IOException.
    /// </summary>
    public ProtoEvent Parse(Stream stream)
    {
        try
        {
            // A frame is a 4-byte big-endian length followed by that many bytes of pMessage, the
            // same layout Message.Serialize writes, so both sides must keep Fixed32BigEndian.
            var pMessage = (pMessage)_lorleTix.DeserializeWithLengthPrefix(stream, null, typeof(pMessage),
                                                                                 ProtoBuf.PrefixStyle.Fixed32BigEndian, 0);
            if (pMessage != null)
            {
                // The indexer throws KeyNotFoundException for a type missing from the table; the
                // general catch below logs that and returns null.
                var baseEvent = _eventsMapping[pMessage.type];
                if (baseEvent != null)
                {
                    // Cloning gives each message its own event object, so events handed off for
                    // later processing keep their own payload.
                    var protoEvent = baseEvent.Clone();
                    protoEvent.SetProtoEvent(pMessage);
                    return protoEvent;
                }
            }
            return null;
        }
        catch (IOException e)
        {
            Logger.LogError("IOException :" + e);
            // Rethrown so the caller sees stream failures, which the general catch would otherwise
            // turn into a null result.
            throw;
        }
        catch (Exception e)
        {
            Logger.Log("failed to deserialize ProtoBuff event " + e);
            return null;
        }
    }

    private Stopwatch stopwatch = new Stopwatch();

    /// <summary>
    /// Builds the one instance before Instance is first read; the private constructor and private
    /// setter keep other code from replacing it.
    /// </summary>
    static ProtoEventParser() { Instance = new ProtoEventParser();}
}
