/*
 * Holds one device's account, area, user type, status and position as plain get/set pairs over
 * private backing fields. Nothing validates or converts the values: latitude and longitude accept
 * any double. An unset instance reads null for the strings and zero for the numbers.
 */
namespace ZalteVex.Zenvarel.Entity
{
    /// <summary>
    /// 设备信息类
    /// </summary>
    public class DeviceInfo
    {
		/// <summary>
		/// Each backing field is touched only by its matching property, so a get returns exactly
		/// what the last set stored.
		/// </summary>
		private global::System.Double _latitude;

		private global::System.Double _longitude;

		private global::System.String _account;

		private global::System.String _areaCode;

		private global::System.String _areaName;

		private global::System.Int32 _userType;

		private global::System.Int32 _status;

        /// <summary>
        /// 账号
        /// </summary>
        public string account
        {
			get
			{
				return _account;
			}
			set
			{
				_account = value;
			}
        }

		/// <summary>
		/// 类型
		/// </summary>
		public int userType
		{
			get
			{
				return _userType;
			}
			set
			{
				_userType = value;
			}
		}

		/// <summary>
		/// 小区码
		/// </summary>
		public string areaCode
		{
			get
			{
				return _areaCode;
			}
			set
			{
				_areaCode = value;
			}
		}

        /// <summary>
        /// 区域名称
        /// </summary>
        public string areaName
        {
			get
			{
				return _areaName;
			}
			set
			{
				_areaName = value;
			}
        }

        /// <summary>
        /// 纬度
        /// </summary>
        public double latitude
        {
			get
			{
				return _latitude;
			}
			set
			{
				_latitude = value;
			}
        }

        /// <summary>
        /// 经度
        /// </summary>
        public double longitude
        {
			get
			{
				return _longitude;
			}
			set
			{
				_longitude = value;
			}
        }
		/// <summary>
		/// Status has no documented code set here; the setter stores any int, and a new instance
		/// reads 0 until it is assigned.
		/// </summary>
		public int status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
			}
		}
	}
}
