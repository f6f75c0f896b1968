/*
 * A contract for a view: it registers update handlers and takes UI commands with named parameters.
 */
using System.Collections.Generic;

namespace Core.View
{
    public interface IView
    {
        void RegisterUpdater(ViewScript.UpdateHandler handler);
        void UnRegisterUpdater(ViewScript.UpdateHandler handler);
        void OnUpdateUI(string command, Dictionary<string, object> param);
    }
}
