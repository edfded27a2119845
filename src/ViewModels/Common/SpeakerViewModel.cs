/*
 * Plays a looping beep while both the speaker and the tune flag of a SpeakerViewModel are on, and
 * stops it otherwise. Beeper shares one SoundPlayer across all callers and starts or stops it
 * after a short delay, without making the caller wait.
 */
using System.Media;
using System;
using System.Threading.Tasks;
using UILayer.Constants;
using UILayer.Models.Common;


namespace UILayer.ViewModels.Common
{
    public static class Beeper
    {
        private const int ONOFFTIMEOUT = 100;//milli sec

        //Tune to play when the recording is live
        private static readonly SoundPlayer Player = new SoundPlayer("Media//beep.wav");

        /// <summary>
        /// async void, so the caller returns at once and the loop starts 100 ms later on the shared
        /// player.
        /// </summary>
        public static async void TuneOnAsync()
        {
            await Task.Delay(ONOFFTIMEOUT);
            Player.PlayLooping();
        }

        public static async void TuneOffAsync()
        {
            await Task.Delay(ONOFFTIMEOUT);
            Player.Stop();
        }
    }
    public class SpeakerViewModel : PropertyChangedBase
    {
        public SpeakerViewModel()
        {
            
        }

        private bool _isSpeakerOn = true;
        public bool IsSpeakerOn
        {
            get { return _isSpeakerOn; }
            set { SetProperty(ref _isSpeakerOn, value, AfterSpeakerStateChanged); }
        }

        private bool _isTuneSet;

        public bool IsTuneSet
        {
            get { return _isTuneSet; }
            set { SetProperty(ref _isTuneSet, value, EnableBeeper); }
        }

        private void AfterSpeakerStateChanged(bool newValue)
        {
            EnableBeeper(_isTuneSet);
        }

        /// <summary>
        /// Both flags must be true to play. With IsSpeakerOn false and IsTuneSet true the beep
        /// stops, and stopping affects the one player every view model shares.
        /// </summary>
        private void EnableBeeper(bool enable)
        {
            if (_isSpeakerOn & enable)
            {
                Beeper.TuneOnAsync();
            }
            else
            {
                Beeper.TuneOffAsync();
            }
        }

    }
}
