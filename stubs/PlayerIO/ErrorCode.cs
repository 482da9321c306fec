// Stand-in for the Player.IO client SDK (PlayerIOClient): the error codes this stand-in raises
// and the ones the game compares against.
namespace PlayerIOClient
{
    public enum ErrorCode
    {
        GeneralError,
        InvalidAuth,
        UnknownRoom,
        RoomAlreadyExists,
        MissingRoomId,
        StaleVersion,
        AlreadyExists
    }
}
