/*
 * Holds an announcement's id, title, content and a long time value, each kept in a private field
 * behind a plain get/set property.
 */
namespace ZalteVex.Zenvarel.Model
{
    public class Announcement
    {
        private int _id; private string _title; private string _content; private long _time; public int id { get => _id; set => _id = value; }
        public string title { get => _title; set => _title = value; }
        public string content { get => _content; set => _content = value; }
        public long time { get => _time; set => _time = value; }
    }
}
