/*
 * Holds the account, contact, role, device, location and patrol values of a logged-in user in
 * private backing fields. Each field is exposed through a public property with the same name minus
 * the underscore, whose setter stores the value and whose getter returns it unchanged, with no
 * checks or conversion. LoginUserResponseObject carries one instance as its data.
 */
namespace ZalteVex.Zenvarel.Model
{
	/// <summary>
	/// 登陆用户实体
	/// </summary>
	public class LoginUser
	{
		private string _account;
		private string _mobile;
		private string _realName;
		/// <summary>
		/// The sex and sex1 values have separate backing fields, so setting one leaves the other
		/// unchanged.
		/// </summary>
		private int _sex;
		private string _password;
		private string _areaCode;
		private string _areaName;
		private int _roleType;
		private int _userType;
		private int _status;
		private int _deviceType;
		/// <summary>
		/// Unset coordinates read as 0.0, so a user whose position was never assigned reports
		/// longitude 0 and latitude 0.
		/// </summary>
		private double _longitude;
		private double _latitude;
		private int _addTime;
		/// <summary>
		/// The default is false until a caller sets it.
		/// </summary>
		private bool _hasJoin;
		private int _controlType;
		private string _deviceCode;
		private int _serieType;
		/// <summary>
		/// These three fields are initialized to zero explicitly; every other int field gets the
		/// same zero from the language, and the string fields start as null.
		/// </summary>
		private int _videoDeviceCid = 0;
		private string _videoDeviceId;
		private int _patrolMileage = 0;
		private int _patrolTime = 0;
		private int _districtAreaId;
		private int _sex1;


		public string account
		{
			set { _account = value; }
			get { return _account; }
		}
		public string mobile
		{
			set { _mobile = value; }
			get { return _mobile; }
		}
		public string realName
		{
			set { _realName = value; }
			get { return _realName; }
		}
		public int sex
		{
			set { _sex = value; }
			get { return _sex; }
		}
		/// <summary>
		/// The getter returns the string exactly as it was set; no hashing or masking happens in
		/// this class.
		/// </summary>
		public string password
		{
			set { _password = value; }
			get { return _password; }
		}
		public string areaCode
		{
			set { _areaCode = value; }
			get { return _areaCode; }
		}
		public string areaName
		{
			set { _areaName = value; }
			get { return _areaName; }
		}
		public int roleType
		{
			set { _roleType = value; }
			get { return _roleType; }
		}
		public int userType
		{
			set { _userType = value; }
			get { return _userType; }
		}
		public int status
		{
			set { _status = value; }
			get { return _status; }
		}
		public int deviceType
		{
			set { _deviceType = value; }
			get { return _deviceType; }
		}
        public double longitude
        {
            set { _longitude = value; }
            get { return _longitude; }
        }
        public double latitude
        {
            set { _latitude = value; }
            get { return _latitude; }
        }
		public int addTime
		{
			set { _addTime = value; }
			get { return _addTime; }
		}
		public bool hasJoin
		{
			set { _hasJoin = value; }
			get { return _hasJoin; }
		}
		public int controlType
		{
			set { _controlType = value; }
			get { return _controlType; }
		}
		public string deviceCode
		{
			set { _deviceCode = value; }
			get { return _deviceCode; }
		}
		public int serieType
		{
			set { _serieType = value; }
			get { return _serieType; }
		}
		public int videoDeviceCid
		{
			set { _videoDeviceCid = value; }
			get { return _videoDeviceCid; }
		}
		public string videoDeviceId
		{
			set { _videoDeviceId = value; }
			get { return _videoDeviceId; }
		}
		public int patrolMileage
		{
			set { _patrolMileage = value; }
			get { return _patrolMileage; }
		}
		public int patrolTime
		{
			set { _patrolTime = value; }
			get { return _patrolTime; }
		}
		public int districtAreaId
		{
			set { _districtAreaId = value; }
			get { return _districtAreaId; }
		}
		/// <summary>
		/// This property is independent of sex and reads zero until assigned.
		/// </summary>
		public int sex1
		{
			set { _sex1 = value; }
			get { return _sex1; }
		}
	}
}
