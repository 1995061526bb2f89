/*
 * Renders one poll's results as an image in the response body, not as HTML. Page_Load fetches the
 * poll by its "Id" query number and splits its option names and vote counts on '|' into matching
 * arrays. Create then works out a layout of title band, pie square and legend block, and draws
 * them on a bitmap. It sends the encoded bytes in place of page markup.
 */
namespace SELVEVAN.WebUI
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using Evratia.Common;
	using SELVEVAN.BLL;
	using SELVEVAN.Model;

	public class VoteViewImg : BasePage
	{
		VoteBLL bll = new VoteBLL();
		VoteModel model = new VoteModel();

		private void Page_Load(object obj, System.EventArgs e)
		{
            if (!Page.IsPostBack)
			{
				string VoteTitle = "";

				int Id = Evratia.Common.StrHelper.GetNum(this, "Id");

				model = bll.GetDetail(Id);

				if(model != null)
				{
					VoteTitle=model.VoteTitle;
					
					string VoteOption = model.VoteOption;
					
					// Options and counts pair by index, so the counts string needs at least as
					// many numeric entries as there are options, or Convert.ToSingle fails in
					// Create.
					string[] options = VoteOption.Split(new char[]{'|'});
					
					
					string VoteCount = model.VoteCount;
					
					string[] voteCounts = VoteCount.Split(new char[]{'|'});
					
					//设置数据;
					Create(options, voteCounts,VoteTitle);
				}
				else
				{
					// When no poll matches the Id, an alert is shown and the browser goes to the
					// install-folder setting; no image is drawn.
					JsHelper.AlertUrl("投票不存在",xml_Folder_Install);
				}
			}
		}

		//投票的统计绘图.
		void Create(string[] VoteOption, string[] VoteCount, string Title)
		{
			Font f,tf;
			int w,h,dw,dh;
			Rectangle rectPie;
			ArrayList brushes;
			Random r;
			Color color1;
			Bitmap bmp;
			Graphics g;
			float pieStartR;//饼图中，当前块的起绘角度
			float sumVoteCount=0; //投票总数；
			SolidBrush fontBrush;//字体画刷
			SolidBrush titleBrush;

			//调整字体;
			f=new Font("Arial",12);//选项字体
			tf = new Font("Arial",12, FontStyle.Bold);//投票标题字体;

			w=250;//宽度;
			
			// The legend has one row per option plus one spare row for the total, plus 20 pixels;
			// with a font height of 19 and 3 options, dw = 19*4+20 = 96.
			dw = f.Height*(VoteOption.Length+1)+20;//选项图例部分;
			dh=tf.Height+20;//投票标题部分;

			h=w+dw+dh+20;//总体高度;

			rectPie=new Rectangle(0,dh,w,w);//饼图区域

			brushes = new ArrayList();

			//数值
			for(int n=0;n<VoteOption.Length;n++)
			{
				sumVoteCount+=Convert.ToSingle(VoteCount[n]);
			}

			r = new Random();

			//颜色
			for(int n=0;n<VoteOption.Length;n++)
			{
				// Colours are random on each request, so they change between loads but stay
				// matched between a slice and its legend swatch within one image.
				color1 = Color.FromArgb(r.Next(255),r.Next(255),r.Next(255));
				brushes.Add(new SolidBrush(color1));
			}


			bmp = new Bitmap(w, h);
			g=Graphics.FromImage(bmp);

			g.FillRectangle(new SolidBrush(Color.White),0,0,w,h);
			g.FillRectangle(new SolidBrush(Color.LightYellow),rectPie);


			//开始绘制图形;

			//绘制饼图;
			pieStartR = 0;
			// The sum check avoids dividing by zero; with no votes the pie square stays plain
			// light yellow.
			if(sumVoteCount > 0)
			for(int n=0;n<VoteOption.Length;n++)
			{
				// Each slice sweeps its share of 360 degrees from where the previous one ended;
				// counts 1|3 give a sum of 4, so 90 degrees from 0, then 270 degrees from 90.
				g.FillPie((SolidBrush)brushes[n],rectPie,pieStartR,(Convert.ToSingle(VoteCount[n])/sumVoteCount )*360f);
				
				pieStartR += (Convert.ToSingle(VoteCount[n])/sumVoteCount )*360f;
			}

			fontBrush = new SolidBrush(Color.Black);//字体画刷

			//标题;
			StringFormat sf2= new StringFormat();
			sf2.Alignment = StringAlignment.Center;
			sf2.LineAlignment = StringAlignment.Center;
			g.DrawString(Title,tf,fontBrush,new Rectangle(0,0,w,dh),sf2);

			//绘制类似表格的边框.

            g.DrawRectangle(new Pen(Color.White, 1f), 0, h - dw, w, dw);

			//绘制投票选项的图例;
			for(int n=0;n<VoteOption.Length;n++)
			{
				// Row n sits f.Height*n below the top of the legend block, with the swatch 4
				// pixels lower than its text.
				g.FillRectangle((SolidBrush)brushes[n],5,h-dw+f.Height*n+5,10,10);
				g.DrawString(VoteOption[n]+" "+VoteCount[n],f,fontBrush,20,h-dw+f.Height*n+1);
			}

			g.DrawString("投票人数:"+Convert.ToString(sumVoteCount),f,fontBrush,5,h-f.Height);

			titleBrush = new SolidBrush(Color.Blue);
			// The site title is drawn at a fixed y of 120, which does not depend on dh, so it
			// lands over the pie area.
			g.DrawString(xml_WebSite_WebTitle,f,titleBrush,0,120);

			MemoryStream memStream = new MemoryStream();

			bmp.Save(memStream, ImageFormat.Jpeg);
			
			// Buffered page output is cleared so that only the image bytes reach the client.
			Response.ClearContent ();
			Response.ContentType = "image/Gif"; 

			Response.BinaryWrite(memStream.ToArray());

			g.Dispose(); 

			bmp.Dispose();
		}


		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
