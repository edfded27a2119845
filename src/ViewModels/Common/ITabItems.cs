/*
 * IHeadered pairs a header string with any content; ITabItems exposes an observable collection of
 * them.
 */
using System.Collections.ObjectModel;


namespace UILayer.ViewModels.Common
{
    public interface IHeadered
    {
        string Header { get; set; }

        object Content { get; set; }
    }

    public interface ITabItems
    {
        ObservableCollection<IHeadered> TabItems { get; set; }
    }
}
