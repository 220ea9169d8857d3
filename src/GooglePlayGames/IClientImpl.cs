/*
 * Creates the platform configuration and a token client, the latter taking a reset flag.
 */
namespace GooglePlayGames
{
    internal interface IClientImpl
    {

        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient(bool reset);
    }
}
