/*
 * Carries a district's id, name, two area codes, a longitude/latitude pair and a list of Point
 * values, all as plain get/set properties with no checks.
 */
using System.Collections.Generic;

namespace ZalteVex.Zenvarel.Model
{
    public class DistrictArea
    {
        private int _id; private double _longitude; private double _latitude; private string _name; private string _areaCode; private string _areaCodeBelong; private System.Collections.Generic.List<Point> _pointList; public int id { get => _id; set => _id = value; }
        public double longitude { get => _longitude; set => _longitude = value; }
        public double latitude { get => _latitude; set => _latitude = value; }
        public string name { get => _name; set => _name = value; }
        public string areaCode { get => _areaCode; set => _areaCode = value; }
        public string areaCodeBelong { get => _areaCodeBelong; set => _areaCodeBelong = value; }
        /// <summary>
        /// The list starts null, and the setter keeps the given reference, so later changes to that
        /// list show here.
        /// </summary>
        public List<Point> pointList { get => _pointList; set => _pointList = value; }
    }
}
