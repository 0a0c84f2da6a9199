// Stand-in for AjaxControlToolkit's PopupControlExtender (no registry serves it): a click on the box shows or hides the panel.
using System.Web.UI;

namespace AjaxControlToolkit
{
	public class PopupControlExtender : Control
	{
		public string TargetControlID, PopupControlID, Position;

		protected override void Render(HtmlTextWriter writer)
		{
			// Position is ignored here, unlike the toolkit, which places the panel by it.
			writer.Write("<script>(function(t,p){p.style.display='none';t.onclick=function(){p.style.display=p.style.display?'':'none'}})(document.getElementById('"
				+ NamingContainer.FindControl(TargetControlID).ClientID + "'),document.getElementById('" + NamingContainer.FindControl(PopupControlID).ClientID + "'))</script>");
		}
	}
}
