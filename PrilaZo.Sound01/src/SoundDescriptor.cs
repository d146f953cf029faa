/*
 * Holds the settings for how a notice is sounded: whether sound is on, how many beeps and of which
 * kind, which sound file, and which parts (time, location, message) are spoken, in what order, at
 * what rate and volume. Setters of the full-bodied properties raise evValueChanged so subscribers
 * can react to each edit, while the one-line expression properties store silently. GetObjectData
 * writes fifteen named entries, and the protected constructor reads them back under the same
 * names.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace PrilaZo.Sound01
{
    /// <summary>
    /// Member names read as a sequence of location, time and message; speechOrder has no
    /// initializer, so a new descriptor starts at locationTimeMessage, the zero value.
    /// </summary>
    public enum SpeechOrders
    {
        locationTimeMessage,
        timeLocationMessage,
        messageLocationTime,
        messageTimeLocation
    }

    public enum BeepTypes
    {
        simple,
        file,
        no
    }
    
    [Serializable]
    public class SoundDescriptor: ISerializable
    {
        private SpeechOrders speechOrder;
        /// <summary>
        /// Delegate list behind evValueChanged: null until the first handler is added, and null
        /// again once the last one is removed.
        /// </summary>
        private EventHandler valueChangedHandlers;
        private bool soundOn = true;
        private int beepCount = 1;
        private bool useSpeech = true;
        private int singleAlarmPauseTime = 0;
        private BeepTypes beepType = BeepTypes.file;
        private string beepFileName = "wv01.wav";
        /// <summary>
        /// Not written by GetObjectData, so a restored descriptor gets this initializer's true
        /// rather than the value held before serialization.
        /// </summary>
        private bool speechAvailable = true;
        private bool speakTime = true;
        private bool speakAm = false;
        private bool speakPm = false;
        private bool speakLocation = true;
        private bool speakMessage = true;
        private bool speakIts = true;
        private int speechRate =   0;//range=[-10...10],default=0
        private int speechVolume= 100;//range=[0...100],default=100

        public SoundDescriptor()
        {
        }

        public int BeepCount
        {
            set
            {
                beepCount = value;
                // Fires on every assignment, including one that stores the value already held, so
                // setting BeepCount to 1 twice notifies subscribers twice.
                RaiseEventValueChanged();
            }
            get
            {
                return beepCount;
            }
        }

        public bool UseSpeech
        {
            set
            {
                useSpeech = value;
                RaiseEventValueChanged();
            }
            get
            {
                return useSpeech;
            }
        }

        public BeepTypes BeepType
        {
            set
            {
                beepType = value;
                RaiseEventValueChanged();
            }
            get
            {
                return beepType;
            }
        }

        public string BeepFileName
        {
            set
            {
                beepFileName = value;
                RaiseEventValueChanged();
            }
            get
            {
                return beepFileName;
            }
        }

        public bool SpeakTime
        {
            set
            {
                speakTime = value;
                RaiseEventValueChanged();
            }
            get
            {
                return speakTime;
            }
        }

        public bool SpeakLocation
        {
            set
            {
                speakLocation = value;
                RaiseEventValueChanged();
            }
            get
            {
                return speakLocation;
            }
        }

        public bool SpeakMessage
        {
            set
            {
                speakMessage = value;
                RaiseEventValueChanged();
            }
            get
            {
                return speakMessage;
            }
        }
        
        public SpeechOrders SpeechOrder
        {
            set
            {
                speechOrder = value;
                RaiseEventValueChanged();
            }
            get
            {
                return speechOrder;
            }
        }

        public bool SoundOn
        {
            set
            {
                soundOn = value;
                RaiseEventValueChanged();
            }
            get
            {
                return soundOn;
            }
        }
        
        /// <summary>
        /// These six properties assign the field without calling RaiseEventValueChanged, so
        /// subscribers are not told of edits made through them.
        /// </summary>
        public bool SpeakAm { get => speakAm; set => speakAm = value; }
        public bool SpeakPm { get => speakPm; set => speakPm = value; }
        public bool SpeakIts { get => speakIts; set => speakIts = value; }
        public int SingleAlarmPauseTime { get => singleAlarmPauseTime; set => singleAlarmPauseTime = value; }
        public int SpeechRate { get => speechRate; set => speechRate = value; }
        public int SpeechVolume { get => speechVolume; set => speechVolume = value; }

        //ISerializable----------------------
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
                // Each key here must match the name read in the protected constructor; renaming
                // one side alone makes restoring fail for that entry.
                info.AddValue("soundOn", soundOn);
                info.AddValue("beepCount", beepCount);
                info.AddValue("useSpeech", useSpeech);
                // The enum is stored as a boxed enum value, which is why the constructor reads it
                // back with GetValue and a cast, not a typed getter.
                info.AddValue("beepType", beepType);
                info.AddValue("beepFileName", beepFileName);
                info.AddValue("speakTime", speakTime);
                info.AddValue("speakAm", speakAm);
                info.AddValue("speakPm", speakPm);
                info.AddValue("speakLocation", speakLocation);
                info.AddValue("speakMessage", speakMessage);
                info.AddValue("speechOrder", speechOrder);
                info.AddValue("speakIts", speakIts);
                info.AddValue("singleAlarmPauseTime", singleAlarmPauseTime);
                info.AddValue("speechRate", speechRate);
                info.AddValue("speechVolume", speechVolume);
        }
        /// <summary>
        /// Field initializers still run before this body, so speechAvailable ends up true and
        /// valueChangedHandlers null; a missing key makes the SerializationInfo getter throw a
        /// SerializationException.
        /// </summary>
        protected SoundDescriptor(SerializationInfo info, StreamingContext context)
        {
                soundOn = info.GetBoolean("soundOn");
                beepCount = info.GetInt32("beepCount");
                useSpeech = info.GetBoolean("useSpeech");
                beepType = (BeepTypes)info.GetValue("beepType", typeof(BeepTypes));
                beepFileName = info.GetString("beepFileName");
                speakTime = info.GetBoolean("speakTime");
                speakAm = info.GetBoolean("speakAm");
                speakPm = info.GetBoolean("speakPm");
                speakLocation = info.GetBoolean("speakLocation");
                speakMessage = info.GetBoolean("speakMessage");
                speechOrder = (SpeechOrders)info.GetValue("speechOrder", typeof(SpeechOrders));
                speakIts = info.GetBoolean("speakIts");
                singleAlarmPauseTime = info.GetInt32("singleAlarmPauseTime");
                speechRate = info.GetInt32("speechRate");
                speechVolume = info.GetInt32("speechVolume");
        }




        /// <summary>
        /// Like SpeakAm and the other short properties, assigning here raises no change event.
        /// </summary>
        public bool SpeechAvailable
        {
            get => speechAvailable;
            set => speechAvailable = value;
        }

        /// <summary>
        /// Does nothing while there are no subscribers, since valueChangedHandlers is then null.
        /// </summary>
        private void RaiseEventValueChanged()
        {
            // Handlers receive this descriptor as sender and a new, empty EventArgs on every
            // raise.
            if(valueChangedHandlers!=null)
                valueChangedHandlers(this, new EventArgs());
        }
        public event EventHandler evValueChanged
        {
            // Synchronized on an instance accessor locks the descriptor itself, so concurrent
            // subscribe and unsubscribe calls cannot lose a handler when combining the delegate
            // list.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                valueChangedHandlers += value;
            }
            // Removing a handler that was never added leaves the list unchanged; removing the last
            // one sets valueChangedHandlers back to null.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                valueChangedHandlers -= value;
            }
        }
    }
}
