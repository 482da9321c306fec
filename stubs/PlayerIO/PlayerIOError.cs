// Stand-in for the Player.IO client SDK (PlayerIOClient): the error given to error callbacks
// (and thrown by DatabaseObject/Message getters), as in the SDK an Exception with an ErrorCode.
using System;

namespace PlayerIOClient
{
    public class PlayerIOError : Exception
    {
        public PlayerIOError(ErrorCode errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public ErrorCode ErrorCode { get; private set; }

        public override string ToString()
        {
            return "PlayerIOError[" + ErrorCode + "]: " + Message;
        }
    }
}
