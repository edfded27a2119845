/*
 * Declares a task contract: start, terminate, running check, notification and registering a
 * generic-typed callback.
 */
using System;

namespace UILayer.VMM.Common
{
    public interface IDataRetrievalTask
    {
        void Start();

        void RegisterCallback<TModel>(Action<TModel> callback);

        void UnregisterCallback();

        void Terminate();

        bool IsRunning();

        void Notify();
    }
}
