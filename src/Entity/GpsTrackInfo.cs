/*
 * Carries one track record: who recorded it, where, when and how long, plus an image title and URL
 * and packed point and id/title data. Every member is a plain property over a private field with
 * no checks, so whoever fills the object is responsible for keeping related values consistent.
 * Nullable types mark values that may be absent: a null date, length, start, end or lose time
 * means the value was not supplied, which is different from 0 or the minimum date.
 */
using System;

namespace ZalteVex.Zenvarel.Entity
{
    public class GpsTrackInfo
    {
        #region Private Fields

        private int _id;
        private string _account;
        private string _avatar;
        private string _realName;
        private string _mobile;
        private string _areaCode;
        private string _areaName;
        private DateTime? _date;
        private string _title;
        private string _url;
        private double? _length;
        /// <summary>
        /// Text form of length. Nothing here derives it from length or keeps the two in step, so
        /// setting one leaves the other unchanged.
        /// </summary>
        private string _lengthStr;
        /// <summary>
        /// Start and end are stored independently; no rule requires start to come before end or
        /// both to be set together.
        /// </summary>
        private DateTime? _startTime;
        private DateTime? _endTime;
        /// <summary>
        /// Nullable int, paired with loseTimeStr below in the same way as length and lengthStr.
        /// </summary>
        private int? _loseTime;
        private string _loseTimeStr;
        /// <summary>
        /// Both lists are held as single strings that this class neither splits nor parses, so
        /// their format is set by the code that fills and reads them.
        /// </summary>
        private string _idTitleList;
        private string _pointList;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// This is a value type, so a fresh instance reads 0 rather than null.
        /// </summary>
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        public string account
        {
            get
            {
                return this._account;
            }
            set
            {
                this._account = value;
            }
        }

        public string avatar
        {
            get
            {
                return this._avatar;
            }
            set
            {
                this._avatar = value;
            }
        }

        public string realName
        {
            get
            {
                return this._realName;
            }
            set
            {
                this._realName = value;
            }
        }

        public string mobile
        {
            get
            {
                return this._mobile;
            }
            set
            {
                this._mobile = value;
            }
        }

        /// <summary>
        /// Spelled AreaCode with a capital letter, unlike the lower-case names around it and the
        /// areaCode property of the other entity classes, so code that refers to it by name must
        /// use this casing.
        /// </summary>
        public string AreaCode
        {
            get
            {
                return this._areaCode;
            }
            set
            {
                this._areaCode = value;
            }
        }

        public string areaName
        {
            get
            {
                return this._areaName;
            }
            set
            {
                this._areaName = value;
            }
        }

        /// <summary>
        /// Returns the stored nullable as is, so callers must check HasValue before reading Value.
        /// </summary>
        public DateTime? date
        {
            get
            {
                return this._date;
            }
            set
            {
                this._date = value;
            }
        }

        public string title
        {
            get
            {
                return this._title;
            }
            set
            {
                this._title = value;
            }
        }

        public string url
        {
            get
            {
                return this._url;
            }
            set
            {
                this._url = value;
            }
        }

        public double? length
        {
            get
            {
                return this._length;
            }
            set
            {
                this._length = value;
            }
        }

        public string lengthStr
        {
            get
            {
                return this._lengthStr;
            }
            set
            {
                this._lengthStr = value;
            }
        }

        public DateTime? startTime
        {
            get
            {
                return this._startTime;
            }
            set
            {
                this._startTime = value;
            }
        }

        public DateTime? endTime
        {
            get
            {
                return this._endTime;
            }
            set
            {
                this._endTime = value;
            }
        }

        public int? loseTime
        {
            get
            {
                return this._loseTime;
            }
            set
            {
                this._loseTime = value;
            }
        }

        public string loseTimeStr
        {
            get
            {
                return this._loseTimeStr;
            }
            set
            {
                this._loseTimeStr = value;
            }
        }
        public string idTitleList
        {
            get
            {
                return this._idTitleList;
            }
            set
            {
                this._idTitleList = value;
            }
        }

        public string pointList
        {
            get
            {
                return this._pointList;
            }
            set
            {
                this._pointList = value;
            }
        }
        #endregion Public Properties
    }
}
