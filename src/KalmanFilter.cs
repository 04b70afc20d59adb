using System;

namespace ZalteVex.Zenvarel {
    /// <summary>
    /// 常量
    /// </summary>
    public class Constants {
        /// <summary>
        /// 最小精度
        /// </summary>
        public const float MIN_ACCURACY = 5f;
    }
    public class KalmanFilter {

        private DateTime timeStamp;
        private double latitude, longitude;
        /// <summary>
        /// Variance below zero marks an uninitialised filter; the first update initialises it
        /// instead of filtering.
        /// </summary>
        private float variance; // P matrix.  Negative means object uninitialised.  NB: units irrelevant, as long as same units used throughout
        private GPSSingleData gps = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        public KalmanFilter () {
            variance = -1;
        }
        /// <summary>
        /// 根据坐标参数进行更新
        /// </summary>
        /// <param name="singleData">gps</param>
        public void onLocationUpdate (GPSSingleData singleData) {
            gps = singleData;
            // Accuracy is always the constant MIN_ACCURACY, so the measurement weight depends only
            // on elapsed time and speed.
            process(singleData.getSpeed(), singleData.getLatitude(), singleData.getLongitude(), singleData.getTimestamp(), Constants.MIN_ACCURACY);


        }
        /// <summary>
        /// 设置空状态
        /// </summary>
        /// <param name="latitude">latitude</param>
        /// <param name="longitude">longitude</param>
        /// <param name="timeStamp">timeStamp</param>
        /// <param name="accuracy">精度</param>
        public void setState (double latitude, double longitude, DateTime timeStamp, float accuracy) {
            this.latitude = latitude;
            this.longitude = longitude;
            this.timeStamp = timeStamp;
            // With accuracy 5 the starting variance is 25.
            variance = accuracy * accuracy;
        }

        /// <summary>
        /// Kalman filter processing for lattitude and longitude
        /// </summary>
        /// <param name="newSpeed">velocity </param>
        /// <param name="newLatitude">newLatitude</param>
        /// <param name="newLongitude">newLongitude</param>
        /// <param name="newTimeStamp">newTimeStamp</param>
        /// <param name="newAccuracy">newAccuracy</param>
        public void process (float newSpeed, double newLatitude, double newLongitude, DateTime newTimeStamp, float newAccuracy) {
            if (variance < 0) // if variance < 0, object is unitialised, so initialise with current values
            {
                setState(newLatitude, newLongitude, newTimeStamp, newAccuracy);
            } else // else apply Kalman filter methodology
            {
                // Milliseconds are cut to a long; a point with the same or an earlier time adds no
                // uncertainty and keeps the old timestamp.
                long timeInc = (long)((newTimeStamp - timeStamp).TotalMilliseconds); //Compute the time of increment
                if (timeInc > 0) {
                    // time has moved on, so the uncertainty in the current position increases
                    variance += timeInc * newSpeed * newSpeed / 1000;
                    timeStamp = newTimeStamp;
                }

                // Kalman gain matrix K = Covarariance * Inverse(Covariance + MeasurementVariance)
                // NB: because K is dimensionless, it doesn't matter that variance has different units to lat and lng
                float K = variance / (variance + newAccuracy * newAccuracy);
                // apply K
                latitude += K * (newLatitude - latitude);
                // Latitude and longitude share one gain; they are not filtered independently.
                longitude += K * (newLongitude - longitude);
                // new Covarariance  matrix is (IdentityMatrix - K) * Covarariance 
                variance = (1 - K) * variance;

                // Only filtered updates export a new point; after initialisation getNewPoint still
                // returns the raw input.
                exportNewPoint(newSpeed, longitude, latitude, newTimeStamp);
            }
        }

        private void exportNewPoint (float speed, double longitude, double latitude, DateTime timestamp) {
            this.gps = new GPSSingleData(speed, longitude, latitude, timestamp);
        }

        public GPSSingleData getNewPoint () {
            return gps;
        }
    }

    /// <summary>
    /// GPS轨迹点
    /// </summary>
    public class GPSSingleData {
        private float speed;
        private double lon;
        private double lat;
        private DateTime timestamp;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="speed">速度</param>
        /// <param name="lon">经度</param>
        /// <param name="lat">纬度</param>
        /// <param name="timestamp"></param>
        public GPSSingleData (float speed, double lon, double lat, DateTime timestamp) {

            this.speed = speed;
            this.lon = lon;
            this.lat = lat;
            this.timestamp = timestamp;

        }

        public float getSpeed () {
            return speed;
        }

        public double getLongitude () {
            return lon;
        }

        public double getLatitude () {
            return lat;
        }

        public DateTime getTimestamp () {
            return timestamp;
        }
        public override string ToString () {
            return speed + "," + lon + "," + lat + "," + timestamp.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
