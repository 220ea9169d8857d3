/*
 * Saved-game conflicts: the callback receives a resolver plus both versions' metadata and data,
 * and picks one through ChooseMetadata; the strategy enum names automatic choices.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public delegate void ConflictCallback(
        IConflictResolver resolver,
        ISavedGameMetadata original,
        byte[] originalData,
        ISavedGameMetadata unmerged,
        byte[] unmergedData);

    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime,

        UseOriginal,

        UseUnmerged,
    };

    public interface IConflictResolver
    {
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }
}
