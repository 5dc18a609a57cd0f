/*
 * Keeps a list of callbacks, and Publish invokes each one in subscription order with the same
 * search-tree result. Unsubscribe removes only the first matching delegate.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;

namespace DRARIRA.AssetDesk.Controls.Services
{
    public class SearchEventService
    {
        public readonly List<Action<SearchTreeResponseModel>> eventHandlers = [];

        public void Subscribe(Action<SearchTreeResponseModel> handler)
        {
            eventHandlers.Add(handler);
        }

        public void Unsubscribe(Action<SearchTreeResponseModel> handler)
        {
            eventHandlers.Remove(handler);
        }

        public void Publish(SearchTreeResponseModel data)
        {
            eventHandlers.ForEach(x => x(data));
        }
    }
}
