// Stand-in for Photon's status codes (ExitGames.Client.Photon.StatusCode): the two values DisconnectCause uses.
namespace ExitGames.Client.Photon
{
    public static class StatusCode
    {
        public const int ExceptionOnConnect = 1023;
        public const int Exception = 1026;
    }
}
