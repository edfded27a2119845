using System;
using UILayer.Models.Common;

namespace UILayer.Interfaces
{
    /// <summary>
    /// Specifies methods required to use VMM recording.
    /// </summary>
    public interface IRecordingManager
    {
        /// <summary>
        /// Set the record settings 
        /// </summary>
        void SetRecordSettings(uint ownerId, uint recordType, double recordStart, double recordLength, uint precision, bool autoSave, bool beepNotification);

        /// <summary>
        /// Gets the record settings.
        /// </summary>
        /// <param name="ownerId">The owner id.</param>
        RecordSetting GetRecordSettings(uint ownerId);

        /// <summary>
        /// Start Recording the data based on the settings
        /// </summary>
        /// <param name="ownerID"></param>
        void StartRecording(uint ownerID);

        /// <summary>
        /// Stops recording data.
        /// </summary>
        /// <param name="ownerID">The owner identifier.</param>
        void StopRecording(uint ownerID);

        /// <summary>
        /// Restarts the recording.
        /// </summary>
        /// <param name="ownerID">The owner identifier.</param>
        void RestartRecording(uint ownerID);

        /// <summary>
        /// Recording duration completed. This should change the status correctly.
        /// </summary>
        /// <param name="ownerID">The owner identifier.</param>
        void RecordDurationCompleted(uint ownerID);

        /// <summary>
        /// Saves the recording.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="bAuto">if set to <c>true</c> [b automatic].</param>
        void SaveRecording(string filePath, bool bAuto);

        /// <summary>
        /// Cancels the recording.
        /// </summary>
        /// <param name="ownerID">The owner identifier.</param>
        void CancelRecording(uint ownerID);

        /// <summary>
        /// Registers to listen for record message notifications for the specified owner.
        /// Call this method to subscribe to recording events.
        /// </summary>
        /// <typeparam name="TMessage">The type of the t message.</typeparam>
        /// <param name="recipient">The recipient.</param>
        /// <param name="action">The action.</param>
        void RegisterRecordingChange<TMessage>(object recipient, Action<TMessage> action);

        /// <summary>
        /// Stops listening for events.
        /// </summary>
        /// <param name="recipient">The recipient.</param>
        void UnregisterRecordingChange(object recipient);
    }
}
