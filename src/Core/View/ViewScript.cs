/*
 * Routes UI update commands to handlers keyed by their method name: views register handlers, and
 * OnUpdateUI calls the one whose method name equals the command string.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Core.View
{
    public class ViewScript : MonoBehaviour, IView
    {
        private Dictionary<string, UpdateHandler> listUpdateHandler;

        public ViewScript()
        {
            if (listUpdateHandler == null)
            {
                listUpdateHandler = new Dictionary<string, UpdateHandler>();
            }
        }

        public void RegisterUpdater(UpdateHandler handler)
        {
            // A second handler whose method has the same name is ignored, keeping the first.
            if (!listUpdateHandler.ContainsKey(handler.Method.Name))
            {
                listUpdateHandler.Add(handler.Method.Name, handler);
            }
        }

        public void UnRegisterUpdater(UpdateHandler handler)
        {
            // Removal is by method name, so any handler with that name removes the registered one.
            if (listUpdateHandler.ContainsKey(handler.Method.Name))
            {
                listUpdateHandler.Remove(handler.Method.Name);
            }
        }

        public void OnUpdateUI(string command, Dictionary<string, object> param)
        {
            if (listUpdateHandler.ContainsKey(command))
            {
                UpdateHandler _delegate = listUpdateHandler[command];
                _delegate(param);
            }
            else
            {
                // Unknown commands only log an error.
                Debug.LogError("Not Register delegate " + command);
            }
        }

        public delegate void UpdateHandler(Dictionary<string, object> param);
    }
}
