using DatevConnector.IDatev;
using System.Collections.Generic;

namespace DatevConnector.Domain
{
    /// <summary>
    /// The calls seen so far, by their current id.
    /// </summary>
    public class CallRepository
    {
        public static CallRepository Instance { get; } = new CallRepository();

        private readonly Dictionary<string, Call> calls = new Dictionary<string, Call>();

        public Call Find(string id)
        {
            lock (calls)
            {
                Call call;
                return id != null && calls.TryGetValue(id, out call) ? call : null;
            }
        }

        public void Add(Call call)
        {
            lock (calls)
            {
                calls[call.Id] = call;
            }
        }

        /// <summary>
        /// Re-keys a call under its new id (a transfer); later events under that id continue it.
        /// </summary>
        public void UpdateCallId(string oldId, string newId)
        {
            lock (calls)
            {
                Call call;
                if (oldId == null || newId == null || !calls.TryGetValue(oldId, out call))
                    return;
                calls.Remove(oldId);
                call.Id = newId;
                call.WasTransferred = true;
                calls[newId] = call;
            }
        }
    }
}
