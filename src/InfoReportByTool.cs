/*
 * Lets the user report information from the map by activating this tool, which makes itself the
 * application's current tool and starts the application's hook. On the first activation, or the
 * first after a close, it opens a modeless NewInfoReportForm owned by the main form and placed at
 * the top-left corner of the active globe or flat view. Closing that form stops the hook, frees
 * the form, clears the current tool and unchecks the tool. OnCreate must run before OnClick,
 * because m_application is only assigned there.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZalteVex.ADF.BaseClasses;
using ZalteVex.Framework;
using ZalteVex.Zenvarel.Properties;
using ZalteVex.SystemUI;

namespace ZalteVex.Zenvarel
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("4263A706-0571-4D99-AA28-DD02295105AD")]
	[ProgId("ZalteVex.Zenvarel.InfoReportByTool")]
	public class InfoReportByTool : BaseTool
	{
		private IApplication m_application;

        private NewInfoReportForm m_form;

		public InfoReportByTool():base()
		{
			m_application = null;
            m_form = null;
            m_caption = "上报信息";				// localizable text 
            m_toolTip = "上报信息";				// localizable text 
            m_category = "火情管理";				//localizable text 
            m_enabled = true;
            m_bigImage = Resources.InfoReportByTool32;
            m_smallImage = Resources.InfoReportByTool16;
		}
		public override void OnClick()
		{
            // Both branches make this the current tool and start the hook; only the unchecked
            // branch may also open the form and set the checked state.
            if (m_checked)
            {
                m_application.CurrentTool = this;
                (m_application as IHookOperation).StartHook();
            }
            else
            {
                m_application.CurrentTool = this;
                (m_application as IHookOperation).StartHook();
                // m_form is null only before the first open or after the closing handler reset it,
                // so at most one form exists at a time.
                if (m_form == null)
                {
                    m_form = new NewInfoReportForm();

                    Rect rect = new Rect();
                    // If the view type is neither globe nor flat, rect stays all zero and the form
                    // lands at screen point (2, 2).
                    if (m_application.CurrentViewType == ViewType.GlobeView)
                    {
                        NativeHelper.GetWindowRect(m_application.MapControl.GE.GetRenderHwnd(), ref rect);
                    }
                    else if (m_application.CurrentViewType == ViewType.FlatView)
                    {
                        NativeHelper.GetWindowRect(m_application.GMapControl.Handle.ToInt32(), ref rect);
                    }
                    // A window rect with Left 100 and Top 50 places the form at (102, 52), just
                    // inside the view's corner.
                    Point po = new Point(rect.Left + 2, rect.Top + 2);
                    m_form.StartPosition = FormStartPosition.Manual;
                    m_form.Location = po;

                    m_form.FormClosing += new System.Windows.Forms.FormClosingEventHandler(m_form_FormClosing);
                    m_form.Show(m_application.Form);
                }
                m_checked = true;
                m_application.Update();
            }
		}


        /// <summary>
        /// Setting m_form back to null after disposing lets the next click build a new form instead
        /// of reusing a disposed one.
        /// </summary>
        private void m_form_FormClosing(object sender, FormClosingEventArgs e)
        {
            (m_application as IHookOperation).StopHook();
            m_form.Dispose();
            m_form = null;
            m_application.CurrentTool = null;
            m_checked = false;
            m_application.Update();
        }


		public override void OnCreate(object hook)
		{
			m_application = hook as IApplication;
		}
	}
}
