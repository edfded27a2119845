using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using UILayer.Annotations;
using UILayer.Interfaces;
using UILayer.Models.Common;
using UILayer.VMM.Common;

namespace UILayer.RecordAndPlayback.Common
{
	/// <summary>
	/// Defines methods for interacting with recorded data.
	/// </summary>
	public interface IPlaybackController
	{

		/// <summary>
		/// Closes the playback session.
		/// </summary>
		/// <param name="sessionId">The session unique identifier.</param>
		void ClosePlaybackSession(uint sessionId);


		/// <summary>
		/// Gets information about a session.
		/// </summary>
		/// <param name="uSessionId">The session unique identifier.</param>
		/// <returns>RecordingInfo</returns>
		RecordingInfo GetSessionRecordingInfo(uint uSessionId);

		/// <summary>
		/// Gets the user comment, if any, for the session.
		/// </summary>
		/// <param name="uSessionId">The session unique identifier.</param>
		/// <returns>user comments if any.</returns>
		string GetSessionUserComment(uint uSessionId);

		/// <summary>
		/// Installs the data loaded for timeline callback.
		/// </summary>
		/// <param name="sessionId">The session unique identifier.</param>
		/// <param name="callback">The callback.</param>
		void InstallDataLoadedForTimelineCallback(uint sessionId, [NotNull] TimelineDataLoadedCallback callback);

		/// <summary>
		/// Installs the per-session callback of type TimeRangeDataLoadedCallback, keyed by
		/// sessionId like the other Install methods. The callback is marked [NotNull], so passing
		/// null breaks the contract.
		/// </summary>
		void InstallDataLoadedCallback(uint sessionId, [NotNull] TimeRangeDataLoadedCallback callback);


		/// <summary>
		/// Installs the data update callback for block identifier.
		/// </summary>
		/// <param name="sessionId">The session unique identifier.</param>
		/// <param name="callback">The callback.</param>
		void InstallDataUpdateCallbackForBlockId(uint sessionId, [NotNull] BlockIdDataEventCallback callback);

		/// <summary>
		/// Loads the data for the requested block. This loads a single block's worth of data. 
		/// This data is then available for display. A message is sent out for the UI block to receive.
		/// </summary>
		/// <param name="sessionId">The session unique identifier.</param>
		/// <param name="blockId">The block unique identifier.</param>
		void LoadDataBlockByBlockId(uint sessionId, ulong blockId);

		/// <summary>
		/// Loads the data for block range.
		/// </summary>
		/// <param name="sessionId">The session unique identifier.</param>
		/// <param name="firstBlockId">The first block unique identifier.</param>
		/// <param name="lastBlockId">The last block unique identifier.</param>
		/// <param name="sampleCount">The sample count.</param>
		/// <param name="requestedDataType">Type of the requested data.</param>
		void LoadDataForBlockRange(uint sessionId, ulong firstBlockId, ulong lastBlockId, uint sampleCount, uint requestedDataType);

		/// <summary>
		/// Loads the data for a time range. This is used for 
		/// loading data required for the graph. 
		/// </summary>
		/// <param name="sessionId">The session unique identifier.</param>
		/// <param name="startTimestampMicroseconds">The start timestamp in microseconds.</param>
		/// <param name="endTimestampMicroseconds">The end timestamp in microseconds.</param>
		/// <param name="sampleCount">The sample count.</param>
		/// <param name="requestedDataType">Type of the requested data.</param>
		void LoadScopeDataForTimeRange(uint sessionId, ulong startTimestampMicroseconds, ulong endTimestampMicroseconds, uint sampleCount, uint requestedDataType);

		/// <summary>
		/// Loads the full set of data. Please note that the 
		/// meta data must be loaded by using one of the load methods
		/// before scope data is available.
		/// Fires the RecordStatus.DATA_IS_AVAILABLE event when the data is avaialble.
		/// </summary>
		/// <param name="sessionId">The session unique identifier.</param>
		/// <param name="sampleCount">The sample count.</param>
		void LoadData(uint sessionId, uint sampleCount);


		#region MeterDataBlock



		/// <summary>
		/// Returns meter values for the channels selected by channelBitmask within the given
		/// session. channelBitmask is a uint, the same type
		/// IChannelManager.GetEnabledChannelsBitMask returns. [NotNull] on the method declares the
		/// returned list is never null, so callers test Count rather than null.
		/// </summary>
		[NotNull]
		IList<MeterChannelItem> GetMeterChannelValues(uint sessionId,uint channelBitmask);

		#endregion
	}
}
