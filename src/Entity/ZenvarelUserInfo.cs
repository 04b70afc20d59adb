/*
 * Describes one person: account, contact details, area, role and user type, status, device and
 * last known position. Most members are plain properties over private fields. The two icon keys
 * are computed from avatar on each read, so they change whenever avatar is set and cannot be
 * assigned directly. System.IO is imported only for the path helpers those keys use.
 */
using System.IO;


namespace ZalteVex.Zenvarel.Entity
{
    /// <summary>
    /// 人员信息类
    /// </summary>
    public class ZenvarelUserInfo
    {
        #region private field
        /// <summary>
        /// 账户
        /// </summary>
        private string _account;
        /// <summary>
        /// 手机
        /// </summary>
        private string _mobile;
        /// <summary>
        /// 姓名
        /// </summary>
        private string _realName;
        /// <summary>
        /// 头像
        /// </summary>
        private string _avatar;
        /// <summary>
        /// 小区编码
        /// </summary>
        private string _areaCode;
        /// <summary>
        /// 小区名称
        /// </summary>
        private string _areaName;
        /// <summary>
        /// 角色类型
        /// </summary>
        private int _roleType;
        /// <summary>
        /// 用户类型
        /// </summary>
        private int _userType;
        /// <summary>
        /// 状态
        /// </summary>
        private int _status;
        /// <summary>
        /// 设备类型
        /// </summary>
        private int _deviceType;
        /// <summary>
        /// 经度
        /// </summary>
        private double _longitude;
        /// <summary>
        /// 纬度
        /// </summary>
        private double _latitude;
        /// <summary>
        /// Backing field for serieNumber, stored as given with no format check.
        /// </summary>
        private string _serieNumber;
        private string _lastLocationTime;
        #endregion

        #region public property
        /// <summary>
        /// 账户
        /// </summary>
        public string account
        {
            set
            {
                _account = value;
            }
            // Setters are declared before getters throughout this class; the order has no effect
            // on behavior.
            get { return _account; }
        }
        /// <summary>
        /// 手机
        /// </summary>
        public string mobile
        {
            set
            {
                _mobile = value;
            }
            get { return _mobile; }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string realName
        {
            set
            {
                _realName = value;
            }
            get { return _realName; }
        }
        /// <summary>
        /// 头像
        /// </summary>
        public string avatar
        {
            set
            {
                _avatar = value;
            }
            get { return _avatar; }
        }
        /// <summary>
        /// 小区编码
        /// </summary>
        public string areaCode
        {
            set
            {
                _areaCode = value;
            }
            get { return _areaCode; }
        }
        /// <summary>
        /// 小区名称
        /// </summary>
        public string areaName
        {
            set
            {
                _areaName = value;
            }
            get { return _areaName; }
        }
        /// <summary>
        /// 角色类型
        /// </summary>
        public int roleType
        {
            // roleType and userType are separate ints. Nothing here relates one to the other or
            // limits their values.
            set
            {
                _roleType = value;
            }
            get { return _roleType; }
        }
        /// <summary>
        /// 用户类型
        /// </summary>
        public int userType
        {
            set
            {
                _userType = value;
            }
            get { return _userType; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public int status
        {
            set
            {
                _status = value;
            }
            get { return _status; }
        }
        /// <summary>
        /// 设备类型
        /// </summary>
        public int deviceType
        {
            set
            {
                _deviceType = value;
            }
            get { return _deviceType; }
        }
        /// <summary>
        /// 经度
        /// </summary>
        public double longitude
        {
            // Longitude and latitude accept any double with no range check, and a new instance
            // reads 0 for both.
            set
            {
                _longitude = value;
            }
            get { return _longitude; }
        }
        /// <summary>
        /// 纬度
        /// </summary>
        public double latitude
        {
            set
            {
                _latitude = value;
            }
            get { return _latitude; }
        }

        /// <summary>
        /// 人员在线图标key
        /// </summary>
        public string onLineImageKey
        {
            // GpsTrackingMarkerKmlLayer passes this key through Path.GetFileName and looks for a
            // file of that name in the Avatar settings folder.
            get
            {
                // The initial empty value is always replaced by one of the two branches below.
                string key = string.Empty;
                // A null or empty avatar falls back to a fixed key, so every user without an
                // avatar shares one online icon.
                if (!string.IsNullOrEmpty(avatar))
                {
                    // Keeps only the file name, drops any directory, and inserts _1 before the
                    // extension. For example, avatar img/abc.png gives abc_1.png, and an avatar
                    // without an extension such as abc gives abc_1.
                    key = Path.GetFileNameWithoutExtension(avatar) + "_1" + Path.GetExtension(avatar);
                }
                else
                {
                    key = "onLineDefaultImage";
                }
                return key;
            }
        }
        /// <summary>
        /// 人员离线图标key
        /// </summary>
        public string offLineImageKey
        {
            get
            {
                string key = string.Empty;
                // Same rule as onLineImageKey but with the _2 suffix and its own default key;
                // img/abc.png gives abc_2.png.
                if (!string.IsNullOrEmpty(avatar))
                {
                    key = Path.GetFileNameWithoutExtension(avatar) + "_2" + Path.GetExtension(avatar);
                }
                else
                {
                    key = "offLineDefaultImage";
                }
                return key;
            }
        }
        /// <summary>
        /// 设备号
        /// </summary>
        public string serieNumber
        {
            set
            {
                _serieNumber = value;
            }
            get { return _serieNumber; }
        }
        /// <summary>
        /// 最后定位时间
        /// </summary>
        public string lastLocationTime
        {
            // Stored as text rather than DateTime, so sorting or comparing it depends on the
            // string format the caller supplies.
            set
            {
                _lastLocationTime = value;
            }
            get { return _lastLocationTime; }
        }
        #endregion
    }
}
