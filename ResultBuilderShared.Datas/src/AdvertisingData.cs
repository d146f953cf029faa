/*
 * Saves a set of advertising strings and an on/off switch to a file with BinaryFormatter and reads
 * them back. Save and Load are independent static calls. Load uses a private binder that accepts
 * only this class's full type name, so a file that names any other type fails with
 * SerializationException.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ResultBuilderShared.Datas
{
    [Serializable]
    public class AdvertisingData
    {
        public string id = "";

        public bool     onOff;
        public string   generalUrl = "";
        public string   tryRegUrl = "";
        public string   feedbackUrl = "";
        public string   dotNetInstUrl = "";

        public string   adv = "";
        public string   advs = "";

        public string   prodWay = "";
        public string   fbWay = "";
        public string   tryRegWay = "";
        public string   dotNetInstWay = "";


        public string diff = "";
        public string tst = "";
        public string keywords = "";
        public string shortKeyw = "";
        public string refId = "";


        /// <summary>
        /// Static, so it sits outside each instance and is not written by Save.
        /// </summary>
        [NonSerialized]
        public static AdvertisingData gs_advData;



        public static AdvertisingData Load(string path)
        {
            AdvertisingData advertisingData = new AdvertisingData();
            // A missing file gives null rather than an exception, so callers must check for null.
            if(!File.Exists(path))
            {
                return null;
            }
            
            Stream openFileStream = File.Open(path, FileMode.Open, FileAccess.Read);
            BinaryFormatter deserializer = new BinaryFormatter();
            // Set before Deserialize so that the type check covers every type the stream names.
            deserializer.Binder = new AdvertisingDataBinder();
            advertisingData = (AdvertisingData)deserializer.Deserialize(openFileStream);
            openFileStream.Close();

            return advertisingData;
        }

        public static bool Save(AdvertisingData advertisingData, string path)
        {
            Stream openFileStream = null;
            try
            {
                // FileMode.Create truncates an existing file, so a failed write can leave it
                // partly written.
                openFileStream = File.Open(path, FileMode.Create);
                BinaryFormatter serializer = new BinaryFormatter();
                serializer.Serialize(openFileStream, advertisingData);
            }
            catch
            {
                // Any failure in opening or serializing comes back only as false, and the finally
                // block still closes the stream.
                return false;
            }
            finally
            {
                if(openFileStream != null)
                {
                    openFileStream.Close();
                }
            }

            return true;
        }

        private sealed class AdvertisingDataBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the type name is compared and assemblyName is ignored, so the assembly
                // recorded in the file does not matter.
                if(typeName == typeof(AdvertisingData).FullName)
                {
                    return typeof(AdvertisingData);
                }

                throw new SerializationException("Unexpected type in advertising data: " + typeName);
            }
        }
    }
}
