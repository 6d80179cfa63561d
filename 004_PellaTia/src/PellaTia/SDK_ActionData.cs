/*
 * Defines the data contracts that CWebAPI.JSONSerializer turns into JSON response bodies.
 * SDK_DeviceInfo wraps one SDK_DeviceData with its device type and that type's item count, and
 * SDK_ActionData pairs an action name with an SDK_DeviceInfo. Only properties marked DataMember
 * are written, under the given Name and in the given Order, so changing either changes the JSON
 * that clients receive.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace PellaTia
{
    [DataContract(Name = "SDK_ActionData")]
    public class SDK_ActionData
    {
        private string m_Action = null;
        private SDK_DeviceInfo m_Data = null;
        /// <summary>
        /// The constructor only stores its arguments; the backing fields themselves are not data
        /// members.
        /// </summary>
        public SDK_ActionData(string Action, SDK_DeviceInfo Data)
        {
            this.Action = Action;
            this.Data = Data;
        }

        [DataMember(Name = "Action", Order = 1)]
        public string Action { get => m_Action; set => m_Action = value; }
        [DataMember(Name = "Data", Order = 2)]
        public SDK_DeviceInfo Data { get => m_Data; set => m_Data = value; }
    }
    [DataContract(Name = "SDK_DeviceInfo")]
    public class SDK_DeviceInfo
    {
        private string m_DeviceType = "";
        private int m_DeviceCounts = 0;
        private SDK_DeviceData m_DeviceData;
        /// <summary>
        /// DeviceCounts is the number of items of DeviceType, not the position of DeviceData among
        /// them; GetDeviceInfo fills it from ItemInfo[1].
        /// </summary>
        public SDK_DeviceInfo(string DeviceType, int DeviceCounts, SDK_DeviceData DeviceData)
        {
            this.DeviceType = DeviceType;
            this.DeviceCounts = DeviceCounts;
            this.DeviceData = DeviceData;
        }

        [DataMember(Name = "DeviceType", Order = 1)]
        public string DeviceType { get => m_DeviceType; set => m_DeviceType = value; }
        [DataMember(Name = "DeviceCounts", Order = 2)]
        public int DeviceCounts { get => m_DeviceCounts; set => m_DeviceCounts = value; }
        [DataMember(Name = "DeviceData", Order = 3)]
        public SDK_DeviceData DeviceData { get => m_DeviceData; set => m_DeviceData = value; }
    }
    /// <summary>
    /// Holds one part's current settings together with their limits; the Set actions accept
    /// BrightCurValue and SpeedCurValue only from 1 up to the matching Max value.
    /// </summary>
    [DataContract(Name = "SDK_DeviceData")]
    public class SDK_DeviceData
    {
        private string m_DeviceName = "";
        private int m_DeviceIndex = 0;
        private List<int> m_StyleID;
        private int m_StyleCurID = 0;
        private byte[] m_CurColor;
        private int m_BrightMaxValue = 0;
        private int m_BrightCurValue = 0;
        private int m_SpeedMaxValue = 0;
        private int m_SpeedCurValue = 0;
        public SDK_DeviceData(string DeviceName, int DeviceIndex, List<int> StyleID, int StyleCurID, byte[] CurColor, int BrightMaxValue, int BrightCurValue, int SpeedMaxValue, int SpeedCurValue)
        {
            this.DeviceName = DeviceName;
            this.DeviceIndex = DeviceIndex;

            // StyleID lists the style IDs the part supports, and StyleCurID is one of those IDs,
            // not its position in the list.
            this.StyleID = StyleID;
            this.StyleCurID = StyleCurID;

            // CurColor holds three bytes in red, green, blue order, as SetColor writes them.
            this.CurColor = CurColor;

            this.BrightMaxValue = BrightMaxValue;
            this.BrightCurValue = BrightCurValue;

            this.SpeedMaxValue = SpeedMaxValue;
            this.SpeedCurValue = SpeedCurValue;
        }

        [DataMember(Name = "DeviceName", Order = 1)]
        public string DeviceName { get => m_DeviceName; set => m_DeviceName = value; }
        [DataMember(Name = "DeviceIndex", Order = 2)]
        public int DeviceIndex { get => m_DeviceIndex; set => m_DeviceIndex = value; }
        [DataMember(Name = "StyleID", Order = 3)]
        public List<int> StyleID { get => m_StyleID; set => m_StyleID = value; }
        [DataMember(Name = "StyleCurID", Order = 4)]
        public int StyleCurID { get => m_StyleCurID; set => m_StyleCurID = value; }
        [DataMember(Name = "CurColor", Order = 5)]
        public byte[] CurColor { get => m_CurColor; set => m_CurColor = value; }
        [DataMember(Name = "BrightMaxValue", Order = 6)]
        public int BrightMaxValue { get => m_BrightMaxValue; set => m_BrightMaxValue = value; }
        [DataMember(Name = "BrightCurValue", Order = 7)]
        public int BrightCurValue { get => m_BrightCurValue; set => m_BrightCurValue = value; }
        [DataMember(Name = "SpeedMaxValue", Order = 8)]
        public int SpeedMaxValue { get => m_SpeedMaxValue; set => m_SpeedMaxValue = value; }
        [DataMember(Name = "SpeedCurValue", Order = 9)]
        public int SpeedCurValue { get => m_SpeedCurValue; set => m_SpeedCurValue = value; }
    }
}
