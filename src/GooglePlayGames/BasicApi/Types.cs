/*
 * Shared enums for data source and for leaderboard collection, time span and start, plus delegates
 * for received invitations and turn-based matches, each with an auto-accept or auto-launch flag.
 */
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }

    public enum LeaderboardCollection
    {
        Public = 1,

        Social = 2,
    };

    public enum LeaderboardTimeSpan
    {
        Daily = 1,

        Weekly = 2,

        AllTime = 3,
    };

    public enum LeaderboardStart
    {
        TopScores = 1,

        PlayerCentered = 2,
    };

    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}

namespace GooglePlayGames.BasicApi
{
    namespace Multiplayer
    {
        public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
    }
}
