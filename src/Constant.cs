/*
 * Groups the application's shared integer and string codes into static classes of const fields,
 * one class per kind of code, so that callers compare stored or sent values against named
 * constants instead of literals. Each class is its own numbering, and the same number means
 * different things in different classes: 1 is FireHotType.SATELLITE but FireProcessType.REPORT. A
 * value is therefore only meaningful together with the class it came from. Const values are
 * compiled into every caller, so a changed value takes effect elsewhere only after those callers
 * are rebuilt.
 */
using System.Web;

namespace ZalteVex.Zenvarel
{
    /// <summary>
    /// General values shared across features: HTTP header names, a line break, a page size and two
    /// fixed identifiers.
    /// </summary>
    public class Constant
    {
        /// <summary>
        /// Each value is the exact header key string, so renaming a constant is harmless but
        /// changing its value changes the header that is read or written.
        /// </summary>
        public const string HTTP_HEAD_DEVICE_CODE = "deviceCode";
        public const string HTTP_HEAD_AREA_CORD = "areaCode";
        public const string HTTP_HEAD_ACCOUNT = "account";
        public const string HTTP_HEAD_DEVICE_TYPE = "deviceType";
        public const string HTTP_HEAD_ROLE_TYPE = "roleType";
        public const string HTTP_HEAD_USER_TYPE = "userType";

        /// <summary>
        /// Carriage return plus line feed, two characters, for building multi-line text.
        /// </summary>
        public const string ENTER = "\r\n";

        /// <summary>
        /// Items per page; with 15 per page, 31 items fill 3 pages of 15, 15 and 1.
        /// </summary>
        public const int PAGE_SIZE = 15;

        public const string ADMIN = "admin";

        public const string COUNTRY_AREA_CODE = "000000";
    }

    /// <summary>
    /// 用户状态
    /// </summary>
    public class UserStatus
    {
        /// <summary>
        /// AUDIT_PASS is the only positive value, NOT_PERFECT_INFO is 0 and every pending, rejected
        /// or banned state is negative, so status &gt; 0 holds only for passed users.
        /// </summary>
        public const int FORBIDDEN = -3;
        public const int AUDIT_NOT_PASS = -2;
        public const int AUDITING = -1;
        public const int NOT_PERFECT_INFO = 0;
        public const int AUDIT_PASS = 1;
    }

    /// <summary>
    /// 角色类型
    /// </summary>
    public class RoleType
    {
        /// <summary>
        /// Levels rise by 5 in declaration order, from COUNTRY at 10 to FORESTER at 40, so numeric
        /// order matches the listed order.
        /// </summary>
        public const int COUNTRY = 10;
        public const int PROVINCE = 15;
        public const int CITY = 20;
        public const int XIAN = 25;
        public const int TOWN = 30;
        public const int VILLAGE = 35;
        public const int FORESTER = 40;
    }

    /// <summary>
    /// 用户类型
    /// </summary>
    public class UserType
    {
        /// <summary>
        /// TEST_USER and the two forester kinds are negative, NORMAL is 0, and the administrator
        /// kinds rise from 1 to 3, so ADMIN &lt; AREA_ADMIN &lt; SUPER_ADMIN numerically.
        /// </summary>
        public const int TEST_USER = -100;
        public const int FORESTER_BAO = -2;
        public const int FORESTER = -1;
        public const int NORMAL = 0;
        public const int ADMIN = 1;
        public const int AREA_ADMIN = 2;
        public const int SUPER_ADMIN = 3;
    }

    /// <summary>
    /// Login modes are numbered from 0, and 0 is also an int's default, so an unset value reads as
    /// MOBILE.
    /// </summary>
    public class LoginType
    {
        public const int MOBILE = 0;
        public const int AREA_CODE = 1;
        public const int OTHER = 2;
    }

    /// <summary>
    /// 请求来源
    /// </summary>
    public class DeviceType
    {
        /// <summary>
        /// Request sources run from 0 to 2; an int left at its default of 0 cannot be told apart
        /// from ANDROID.
        /// </summary>
        public const int ANDROID = 0;
        public const int IOS = 1;
        public const int WEB = 2;
    }

    /// <summary>
    /// 过程事件类型
    /// </summary>
    public class ProcessEventType
    {
        /// <summary>
        /// These numbers differ from MessageType for the same events: a registration audit is 0
        /// here but 1 there, and a help request is 2 here but 5 there. The two codes cannot be
        /// swapped.
        /// </summary>
        public const int USER_REGIST_AUDIT = 0;
        public const int FIRE_HOT = 1;
        public const int USER_SEEK_HELP = 2;
    }

    /// <summary>
    /// 过程事件
    /// </summary>
    public class FireProcessType
    {
        /// <summary>
        /// 已下发
        /// </summary>
        public const int ISSUED = 0;
        /// <summary>
        /// 已上报
        /// </summary>
        public const int REPORT = 1;
        /// <summary>
        /// 已完成
        /// </summary>
        public const int FINISHED = 2;
    }

    /// <summary>
    /// 火情类型
    /// </summary>
    public class FireHotType
    {
        /// <summary>
        /// Starts at 1, so 0 is not a listed fire source.
        /// </summary>
        public const int SATELLITE = 1;
        public const int REPORT = 2;
    }

    /// <summary>
    /// 火情状态
    /// </summary>
    public class FireStatus
    {
        /// <summary>
        /// 已完成，扑灭，未组织扑救
        /// </summary>
        public const int FINISHED = 1;
        /// <summary>
        /// 未完成
        /// </summary>
        public const int UNFINISHED = -1;
        /// <summary>
        /// 未完成—未处理
        /// </summary>
        public const int UNFINISHED_UNPROCESS = -2;
        /// <summary>
        /// 未处理
        /// </summary>
        public const int UNFINISHED_PROCESS = -3;
    }

    /// <summary>
    /// 巡护点上报类型
    /// </summary>
    public class PatrolPointSetType
    {
        /// <summary>
        /// Two report kinds at 1 and 2; as with FireHotType, 0 is not a listed value.
        /// </summary>
        public const int IMP = 1;
        public const int NOIMP = 2;
    }


    /// <summary>
    /// 版本升级类型
    /// </summary>
    public class VersionType
    {
        /// <summary>
        /// NON is 0, so an upgrade code left at the int default reads as no upgrade; FORCED and
        /// SUGGEST follow at 1 and 2.
        /// </summary>
        public const int NON = 0;
        public const int FORCED = 1;
        public const int SUGGEST = 2;
    }

    /// <summary>
    /// 通知类型
    /// </summary>
    public class AnnouncementType
    {
        /// <summary>
        /// Three scope values from 0 to 2, separate from the codes in AnnouncementPublishAreaType
        /// even though both classes use 0 and 1.
        /// </summary>
        public const int ALL = 0;
        public const int CURRENT = 1;
        public const int NEXT = 2;
    }

    /// <summary>
    /// 发布通知范围类型
    /// </summary>
    public class AnnouncementPublishAreaType
    {
        /// <summary>
        /// Two special negative values, MY at -10 and ALL at -1, sit apart from the level codes.
        /// From 0 upward, each lower level gets an ALL_ code, then a _USER code, and for CITY and
        /// XIAN also an APPOINT_ code. CITY spans 3 to 5 and XIAN 6 to 8.
        /// </summary>
        public const int MY = -10;
        public const int ALL = -1;
        public const int COUNTRY = 0;
        public const int ALL_PROVINCE = 1;
        public const int PROVINCE_USER = 2;
        public const int ALL_CITY = 3;
        public const int CITY_USER = 4;
        public const int APPOINT_CITY_USER = 5;
        public const int ALL_XIAN = 6;
        public const int XIAN_USER = 7;
        public const int APPOINT_XIAN_USER = 8;
    }

    /// <summary>
    /// 求救类型
    /// </summary>
    public class HelpType
    {
        /// <summary>
        /// YES is 1 and NO is 0, the usual integer form of true and false.
        /// </summary>
        public const int YES = 1;
        public const int NO = 0;
    }

    public class MessageType
    {
        /// <summary>
        /// Numbered from 1, so 0 is not a message kind; values run in declaration order up to TASK
        /// at 8.
        /// </summary>
        public const int USER_REGIST_AUDIT = 1;
        public const int USER_AUDIT_RESULT_MESSAGE = 2;
        public const int FIRE_HOT_SATELLITE = 3;
        public const int FIRE_REPORT = 4;
        public const int USER_SEEK_HELP = 5;
        public const int ANNOUNCEMENT = 6;
        public const int OFFLINE = 7;
        public const int TASK = 8;
    }

    /// <summary>
    /// 考勤签到
    /// </summary>
    public class WorkSignType
    {
        /// <summary>
        /// Sign-in is 1 and sign-out is 2; a stored 0 matches neither.
        /// </summary>
        public const int SIGN_IN = 1;
        public const int SIGN_OUT = 2;
    }

    /// <summary>
    /// 请假申请状态
    /// </summary>
    public class AskForLeaveStatus
    {
        /// <summary>
        /// 申请
        /// </summary>
        public const int STATUS_1 = 1;
        /// <summary>
        /// 完成
        /// </summary>
        public const int STATUS_2 = 2;
    }

    /// <summary>
    /// 系统自动计算考勤状态
    /// </summary>
    public class WorkType
    {
        /// <summary>
        /// 正常
        /// </summary>
        public const int NORMAL = 1;
        /// <summary>
        /// 非正常
        /// </summary>
        public const int ABNORMAL = 2;
    }

    /// <summary>
    /// 考勤状态
    /// </summary>
    public class WorkStatus
    {
        /// <summary>
        /// 未到
        /// </summary>
        public const int STATUS_1 = 1;
        /// <summary>
        /// 上班
        /// </summary>
        public const int STATUS_2 = 2;
        /// <summary>
        /// 正常下班
        /// </summary>
        public const int STATUS_3 = 3;
        /// <summary>
        /// 迟到
        /// </summary>
        public const int STATUS_4 = 4;
        /// <summary>
        /// 特殊
        /// </summary>
        public const int STATUS_5 = 5;
        /// <summary>
        /// 早退
        /// </summary>
        public const int STATUS_6 = 6;
        /// <summary>
        /// 晚归
        /// </summary>
        public const int STATUS_7 = 7;
        /// <summary>
        /// 有事未来
        /// </summary>
        public const int STATUS_8 = 8;
        /// <summary>
        /// 未考勤
        /// </summary>
        public const int STATUS_9 = 9;
        /// <summary>
        /// 病假
        /// </summary>
        public const int STATUS_10 = 10;
        /// <summary>
        /// 事假
        /// </summary>
        public const int STATUS_11 = 11;
        /// <summary>
        /// 调休
        /// </summary>
        public const int STATUS_12 = 12;
        /// <summary>
        /// 公休
        /// </summary>
        public const int STATUS_13 = 13;
        /// <summary>
        /// 早退迟到
        /// </summary>
        public const int STATUS_14 = 14;
    }

    /// <summary>
    /// Two image kinds, told apart only by 1 and 2.
    /// </summary>
    public class ThemeBillType
    {
        //专题图
        public const int THEME_IMG = 1;
        //核查图
        public const int BILL_IMG = 2;
    }

    /// <summary>
    /// Codes 1 to 18 follow the alphabetical order of the constant names. BASEDATA is declared last
    /// but takes 0, so it sorts before every specific kind.
    /// </summary>
    public class BaseDataType
    {
        //人造湖
        public const int ARTIFICIALLAKE = 1;
        //指挥室
        public const int COMMAND = 2;
        //重大危险设施
        public const int DANGEROUSFACILITIES = 3;
        //装备
        public const int EQUIPMENT = 4;
        //林带
        public const int FORESTBELT = 5;
        //森防远程监控
        public const int FORESTREMOTEMONITORING = 6;
        //半专业大队
        public const int HBRIGADE = 7;
        //线路
        public const int LINE = 8;
        //瞭望塔
        public const int OBSERVATORY = 9;
        //办公场所
        public const int OFFICE = 10;
        //专业大队
        public const int PBRIGADE = 11;
        //直升机临时水源地
        public const int PLANEWATERPOINT = 12;
        //无线电台
        public const int RADIOSTATION = 13;
        //卫星地面站
        public const int SATELLITEGROUNDSTATION = 14;
        //全职大队
        public const int TBRIGADE = 15;
        //仓库
        public const int WAREHOUSE = 16;
        //警示牌
        public const int WARNINGBOARDS = 17;
        //气象站
        public const int WEATHERSTATIONS = 18;
        //基础数据
        public const int BASEDATA = 0;
    }

    /// <summary>
    /// Three scoring terms numbered 1 to 3; the trailing comments give underscored spellings of the
    /// same names.
    /// </summary>
    public class ScoreTermType
    {
        //	巡护考核	<!--巡护考核得分-->
        //	环保建设	<!--环保建设得分-->
        //	火灾预防	<!—火灾预防得分-->
        public const int PATROLASSESSMEN = 1;//PATROL_ASSESSMEN
        public const int ENVIRMANAGE = 2; //ENVIR_MANAGE
        public const int FORESTFIREPREVENTION = 3;//FOREST_FIRE_PREVENTION



    }

    /// <summary>
    /// Five task states from 0 to 4; UNREPORTED takes 0, which is also the int default.
    /// </summary>
    public class TaskStatus
    {
        //未上报
        public const int UNREPORTED = 0;
        //已上报
        public const int REPORTED = 1;
        //执行中
        public const int UNCOMPLETED = 2;
        //执行完成
        public const int COMPLETED = 3;
        //终止取消
        public const int CANCELLED = 4;
    }

    /// <summary>
    /// Five feedback kinds from 0 to 4; the comment above each lists the situations grouped under
    /// it.
    /// </summary>
    public class FireFeedbackType
    {
        //普通山林，草坡，城市垃圾，生活垃圾
        public const int FIRE = 0;
        //本地火，本县火→本市火，本省火→外省火
        public const int FOREIGN_FIRE = 1;
        //散烧，堆烧
        public const int BURNING = 2;
        //清理秸秆，田间清理，园地清理
        public const int AGRICULTURAL_FIRE = 3;
        //个人吸烟，森林公园游客
        public const int OTHER = 4;
    }
}
