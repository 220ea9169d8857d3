/*
 * Declares an events client: fetch all events, or one by id, from a chosen data source with the
 * outcome delivered to a callback, and increment an event by a step count.
 */
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    public enum EventVisibility
    {
        Hidden = 1,

        Revealed = 2,
    }

    public interface IEventsClient
    {
        void FetchAllEvents(
            DataSource source,
            System.Action<ResponseStatus, List<IEvent>> callback);

        void FetchEvent(
            DataSource source,
            string eventId,
            System.Action<ResponseStatus, IEvent> callback);

        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
