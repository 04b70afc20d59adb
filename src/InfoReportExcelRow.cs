/*
 * Holds one row of report values as plain fields, each exposed through a get/set property that
 * stores the value as given with no validation or conversion, alongside an InfoReport. Nothing
 * here fills the string fields from that InfoReport, so whoever builds a row must keep them in
 * step.
 */
using ZalteVex.Zenvarel.Model;

namespace ZalteVex.Zenvarel
{
	internal class InfoReportExcelRow
	{
		/// <summary>
		/// Id defaults to zero until set, and nothing here checks that it is unique.
		/// </summary>
		private int id;

		/// <summary>
		/// Dates and times are kept as text, so any comparison or sorting on them is by string
		/// order.
		/// </summary>
		private string reportDate;

		private string reporter;

		private string county;

		private string address;

		private string reportTime;

		/// <summary>
		/// Any string is accepted here, unlike FeedbackInTime, which is a real bool that defaults
		/// to false.
		/// </summary>
		private string isFight;

		private string description;

		private string monitorName;

		private string feedbackUser;

		private string feedbackTime;

		private string feedbackDescription;

		private string mobile;

		private bool feedbackInTime;

		/// <summary>
		/// This is kept separately from the copied string fields, and none of them is derived from
		/// it here.
		/// </summary>
		private InfoReport infoReport;

		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		public string ReportDate
		{
			get { return reportDate; }
			set { reportDate = value; }
		}

		public string Reporter
		{
			get { return reporter; }
			set { reporter = value; }
		}

		public string County
		{
			get { return county; }
			set { county = value; }
		}

		public string Address
		{
			get { return address; }
			set { address = value; }
		}

		public string ReportTime
		{
			get { return reportTime; }
			set { reportTime = value; }
		}

		public string IsFight
		{
			get { return isFight; }
			set { isFight = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public string MonitorName
		{
			get { return monitorName; }
			set { monitorName = value; }
		}

		public string FeedbackUser
		{
			get { return feedbackUser; }
			set { feedbackUser = value; }
		}

		public string FeedbackTime
		{
			get { return feedbackTime; }
			set { feedbackTime = value; }
		}

		public string FeedbackDescription
		{
			get { return feedbackDescription; }
			set { feedbackDescription = value; }
		}

		public string Mobile
		{
			get { return mobile; }
			set { mobile = value; }
		}

		public bool FeedbackInTime
		{
			get { return feedbackInTime; }
			set { feedbackInTime = value; }
		}

		public InfoReport InfoReport
		{
			get { return infoReport; }
			set { infoReport = value; }
		}
	}
}
