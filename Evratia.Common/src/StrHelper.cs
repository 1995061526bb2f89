using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Web;
using System.Drawing;
using System.Web.UI;
using System.Net;

namespace Evratia.Common
{
    /// <summary>
    /// 字符串操作帮助类
    /// </summary>
    public class StrHelper
    {
        /// <summary>
        /// 获取字符长度,中文2个字符
        /// </summary>
        public static int Length(string str)
        {
            if (ValidateHelper.IsBlank(str))
                return 0;
            byte[] bytes = System.Text.Encoding.Default.GetBytes(str);
            return bytes.Length;
        }

        /// <summary>        
        /// 按字符截取字符串函数       
        /// </summary>        
        /// <param name="Temp">要截取的字符串</param>        
        /// <param name="Length">要截取的长度</param>        
        /// <param name="IsPoint">是否截取符号(如:"...")</param>        
        /// <returns>截取后要获得的字符串</returns>        
        public static string Left(string Temp, int Length, bool IsPoint)
        {
            string strTemp = Temp.ToString();
            if (strTemp.Length > Length)
            {
                int lNum = 0;
                char[] Nchar = Temp.ToCharArray();
                StringBuilder tempStr = new StringBuilder();
                Regex regex = new Regex("[\x00-\xff]", RegexOptions.Compiled);
                for (int i = 0; i < Nchar.Length; i++)
                {
                    if (lNum > Length)
                    {
                        break;
                    }
                    if (regex.IsMatch((Nchar[i]).ToString()))
                    {
                        tempStr.Append(Nchar[i]);
                        lNum = lNum + 1;
                    }
                    else
                    {
                        tempStr.Append(Nchar[i]);
                        lNum = lNum + 2;
                    }
                }
                strTemp = tempStr.ToString();
                if (IsPoint)
                {
                    strTemp = strTemp + ".";
                }
            }
            return strTemp;
        }
        /// <summary>
        /// 产生随机数
        /// </summary>
        public static string RndNum(int VcodeNum)
        {
            string vNum = "";
            int temp = -1;//记录上次随机数值,尽量避免生产几个一样的随机数
            Random rand = new Random();
            string[] chars = "0,1,2,3,4,5,6,7,8,9,a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,v,w,x,y,z".Split(',');
            for (int i = 1; i < VcodeNum + 1; i++)
            {
                if (temp != -1)
                {
                    rand = new Random(i * temp * (int)DateTime.Now.Ticks);
                }
                int t = rand.Next(35);
                if (temp == t)
                    return RndNum(VcodeNum);
                temp = t;
                vNum += chars[t];
            }
            return vNum;
        }

        /// <summary>
        /// 汉字转化为拼音
        /// </summary>
        /// <param name="str_Spell">汉字</param>
        /// <returns>全拼</returns>
        public string GetChinese(string str_Spell)
        {
            Byte[] byte_Array = System.Text.Encoding.Default.GetBytes(str_Spell);
            int num;
            StringBuilder var_Temp = new StringBuilder();
            Hashtable ht = GetSpellTable();
            for (int i = 0; i < byte_Array.Length; i++)
            {
                num = byte_Array[i];
                if (num <= 160 || i == byte_Array.Length - 1)
                    //添加Ascii字符
                    var_Temp.Append((char)num);
                else
                {
                    //拼音转换
                    ++i;
                    num = num * 256 + byte_Array[i] - 65536;
                    var_Temp.Append(GetSpell(ht, num));
                }
            }
            ht.Clear();
            return var_Temp.ToString();
        }
        /// <summary>
        /// 获取拼音。
        /// </summary>
        private string GetSpell(Hashtable ht, int num)
        {
            //拼音查询
            if (num >= -20319 && num <= -10247)
            {
                while (!ht.ContainsKey(num))
                    --num;
                return ht[num].ToString();
            }
            else
            {
                return "";
            }
        }
        private Hashtable GetSpellTable()
        {
            Hashtable ht = new Hashtable();
            ht.Add(int.Parse("-20319"), "Ai ");
            ht.Add(int.Parse("-20317"), "Ang");
            ht.Add(int.Parse("-20304"), "Ao ");
            ht.Add(int.Parse("-20295"), "Ba ");
            ht.Add(int.Parse("-20292"), "Bai");
            ht.Add(int.Parse("-20283"), "Ban");
            ht.Add(int.Parse("-20265"), "Bang");
            ht.Add(int.Parse("-20257"), "Bao");
            ht.Add(int.Parse("-20242"), "Bei");
            ht.Add(int.Parse("-20230"), "Ben");
            ht.Add(int.Parse("-20051"), "Beng");
            ht.Add(int.Parse("-20036"), "Bi ");
            ht.Add(int.Parse("-20032"), "Bian");
            ht.Add(int.Parse("-20026"), "Biao");
            ht.Add(int.Parse("-20002"), "Bie");
            ht.Add(int.Parse("-19990"), "Bin");
            ht.Add(int.Parse("-19986"), "Bing");
            ht.Add(int.Parse("-19982"), "Bo ");
            ht.Add(int.Parse("-19976"), "Bu ");
            ht.Add(int.Parse("-19805"), "Ca ");
            ht.Add(int.Parse("-19784"), "Cai");
            ht.Add(int.Parse("-19775"), "Can");
            ht.Add(int.Parse("-19774"), "Cang");
            ht.Add(int.Parse("-19763"), "Cao");
            ht.Add(int.Parse("-19756"), "Ce ");
            ht.Add(int.Parse("-19751"), "Ceng");
            ht.Add(int.Parse("-19746"), "Cha");
            ht.Add(int.Parse("-19741"), "Chai");
            ht.Add(int.Parse("-19739"), "Chan");
            ht.Add(int.Parse("-19728"), "Chang");
            ht.Add(int.Parse("-19725"), "Chao");
            ht.Add(int.Parse("-19715"), "Che ");
            ht.Add(int.Parse("-19540"), "Chen");
            ht.Add(int.Parse("-19531"), "Cheng");
            ht.Add(int.Parse("-19525"), "Chi");
            ht.Add(int.Parse("-19515"), "Chong");
            ht.Add(int.Parse("-19500"), "Chou");
            ht.Add(int.Parse("-19484"), "Chu");
            ht.Add(int.Parse("-19479"), "Chuai");
            ht.Add(int.Parse("-19467"), "Chuan");
            ht.Add(int.Parse("-19289"), "Chuang");
            ht.Add(int.Parse("-19288"), "Chui");
            ht.Add(int.Parse("-19281"), "Chun");
            ht.Add(int.Parse("-19275"), "Chuo");
            ht.Add(int.Parse("-19270"), "Ci ");
            ht.Add(int.Parse("-19263"), "Cong");
            ht.Add(int.Parse("-19261"), "Cou");
            ht.Add(int.Parse("-19249"), "Cu ");
            ht.Add(int.Parse("-19243"), "Cuan");
            ht.Add(int.Parse("-19242"), "Cui");
            ht.Add(int.Parse("-19238"), "Cun");
            ht.Add(int.Parse("-19235"), "Cuo");
            ht.Add(int.Parse("-19227"), "Da ");
            ht.Add(int.Parse("-19224"), "Dai");
            ht.Add(int.Parse("-19218"), "Dan");
            ht.Add(int.Parse("-19212"), "Dang");
            ht.Add(int.Parse("-19038"), "Dao");
            ht.Add(int.Parse("-19023"), "De ");
            ht.Add(int.Parse("-19018"), "Deng");
            ht.Add(int.Parse("-19006"), "Di ");
            ht.Add(int.Parse("-19003"), "Dian");
            ht.Add(int.Parse("-18996"), "Diao");
            ht.Add(int.Parse("-18977"), "Die");
            ht.Add(int.Parse("-18961"), "Ding");
            ht.Add(int.Parse("-18952"), "Diu");
            ht.Add(int.Parse("-18783"), "Dong");
            ht.Add(int.Parse("-18774"), "Dou");
            ht.Add(int.Parse("-18773"), "Du ");
            ht.Add(int.Parse("-18763"), "Duan");
            ht.Add(int.Parse("-18756"), "Dui");
            ht.Add(int.Parse("-18741"), "Dun");
            ht.Add(int.Parse("-18735"), "Duo");
            ht.Add(int.Parse("-18731"), "E ");
            ht.Add(int.Parse("-18722"), "En ");
            ht.Add(int.Parse("-18710"), "Er ");
            ht.Add(int.Parse("-18697"), "Fa ");
            ht.Add(int.Parse("-18696"), "Fan");
            ht.Add(int.Parse("-18526"), "Fang");
            ht.Add(int.Parse("-18518"), "Fei");
            ht.Add(int.Parse("-18501"), "Fen");
            ht.Add(int.Parse("-18490"), "Feng");
            ht.Add(int.Parse("-18478"), "Fo ");
            ht.Add(int.Parse("-18463"), "Fou");
            ht.Add(int.Parse("-18448"), "Fu ");
            ht.Add(int.Parse("-18447"), "Ga ");
            ht.Add(int.Parse("-18446"), "Gai");
            ht.Add(int.Parse("-18239"), "Gan");
            ht.Add(int.Parse("-18237"), "Gang");
            ht.Add(int.Parse("-18231"), "Gao");
            ht.Add(int.Parse("-18220"), "Ge ");
            ht.Add(int.Parse("-18211"), "Gei");
            ht.Add(int.Parse("-18201"), "Gen");
            ht.Add(int.Parse("-18184"), "Geng");
            ht.Add(int.Parse("-18183"), "Gong");
            ht.Add(int.Parse("-18181"), "Gou");
            ht.Add(int.Parse("-18012"), "Gu ");
            ht.Add(int.Parse("-17997"), "Gua");
            ht.Add(int.Parse("-17988"), "Guai");
            ht.Add(int.Parse("-17970"), "Guan");
            ht.Add(int.Parse("-17964"), "Guang");
            ht.Add(int.Parse("-17961"), "Gui");
            ht.Add(int.Parse("-17950"), "Gun");
            ht.Add(int.Parse("-17947"), "Guo");
            ht.Add(int.Parse("-17931"), "Ha ");
            ht.Add(int.Parse("-17928"), "Hai");
            ht.Add(int.Parse("-17922"), "Han");
            ht.Add(int.Parse("-17759"), "Hang");
            ht.Add(int.Parse("-17752"), "Hao");
            ht.Add(int.Parse("-17733"), "He ");
            ht.Add(int.Parse("-17730"), "Hei");
            ht.Add(int.Parse("-17721"), "Hen");
            ht.Add(int.Parse("-17703"), "Heng");
            ht.Add(int.Parse("-17701"), "Hong");
            ht.Add(int.Parse("-17697"), "Hou");
            ht.Add(int.Parse("-17692"), "Hu ");
            ht.Add(int.Parse("-17683"), "Hua");
            ht.Add(int.Parse("-17676"), "Huai");
            ht.Add(int.Parse("-17496"), "Huan");
            ht.Add(int.Parse("-17487"), "Huang");
            ht.Add(int.Parse("-17482"), "Hui");
            ht.Add(int.Parse("-17468"), "Hun");
            ht.Add(int.Parse("-17454"), "Huo");
            ht.Add(int.Parse("-17433"), "Ji ");
            ht.Add(int.Parse("-17427"), "Jia");
            ht.Add(int.Parse("-17417"), "Jian");
            ht.Add(int.Parse("-17202"), "Jiang");
            ht.Add(int.Parse("-17185"), "Jiao");
            ht.Add(int.Parse("-16983"), "Jie");
            ht.Add(int.Parse("-16970"), "Jin");
            ht.Add(int.Parse("-16942"), "Jing");
            ht.Add(int.Parse("-16915"), "Jiong");
            ht.Add(int.Parse("-16733"), "Jiu");
            ht.Add(int.Parse("-16708"), "Ju ");
            ht.Add(int.Parse("-16706"), "Juan");
            ht.Add(int.Parse("-16689"), "Jue");
            ht.Add(int.Parse("-16664"), "Jun");
            ht.Add(int.Parse("-16657"), "Ka ");
            ht.Add(int.Parse("-16647"), "Kai");
            ht.Add(int.Parse("-16474"), "Kan");
            ht.Add(int.Parse("-16470"), "Kang");
            ht.Add(int.Parse("-16465"), "Kao");
            ht.Add(int.Parse("-16459"), "Ke ");
            ht.Add(int.Parse("-16452"), "Ken");
            ht.Add(int.Parse("-16448"), "Keng");
            ht.Add(int.Parse("-16433"), "Kong");
            ht.Add(int.Parse("-16429"), "Kou");
            ht.Add(int.Parse("-16427"), "Ku ");
            ht.Add(int.Parse("-16423"), "Kua");
            ht.Add(int.Parse("-16419"), "Kuai");
            ht.Add(int.Parse("-16412"), "Kuan");
            ht.Add(int.Parse("-16407"), "Kuang");
            ht.Add(int.Parse("-16403"), "Kui");
            ht.Add(int.Parse("-16401"), "Kun");
            ht.Add(int.Parse("-16393"), "Kuo");
            ht.Add(int.Parse("-16220"), "La ");
            ht.Add(int.Parse("-16216"), "Lai");
            ht.Add(int.Parse("-16212"), "Lan");
            ht.Add(int.Parse("-16205"), "Lang");
            ht.Add(int.Parse("-16202"), "Lao");
            ht.Add(int.Parse("-16187"), "Le ");
            ht.Add(int.Parse("-16180"), "Lei");
            ht.Add(int.Parse("-16171"), "Leng");
            ht.Add(int.Parse("-16169"), "Li ");
            ht.Add(int.Parse("-16158"), "Lia");
            ht.Add(int.Parse("-16155"), "Lian");
            ht.Add(int.Parse("-15959"), "Liang");
            ht.Add(int.Parse("-15958"), "Liao");
            ht.Add(int.Parse("-15944"), "Lie");
            ht.Add(int.Parse("-15933"), "Lin");
            ht.Add(int.Parse("-15920"), "Ling");
            ht.Add(int.Parse("-15915"), "Liu");
            ht.Add(int.Parse("-15903"), "Long");
            ht.Add(int.Parse("-15889"), "Lou");
            ht.Add(int.Parse("-15878"), "Lu ");
            ht.Add(int.Parse("-15707"), "Lv ");
            ht.Add(int.Parse("-15701"), "Luan");
            ht.Add(int.Parse("-15681"), "Lue");
            ht.Add(int.Parse("-15667"), "Lun");
            ht.Add(int.Parse("-15661"), "Luo");
            ht.Add(int.Parse("-15659"), "Ma ");
            ht.Add(int.Parse("-15652"), "Mai");
            ht.Add(int.Parse("-15640"), "Man");
            ht.Add(int.Parse("-15631"), "Mang");
            ht.Add(int.Parse("-15625"), "Mao");
            ht.Add(int.Parse("-15454"), "Me ");
            ht.Add(int.Parse("-15448"), "Mei");
            ht.Add(int.Parse("-15436"), "Men");
            ht.Add(int.Parse("-15435"), "Meng");
            ht.Add(int.Parse("-15419"), "Mi ");
            ht.Add(int.Parse("-15416"), "Mian");
            ht.Add(int.Parse("-15408"), "Miao");
            ht.Add(int.Parse("-15394"), "Mie");
            ht.Add(int.Parse("-15385"), "Min");
            ht.Add(int.Parse("-15377"), "Ming");
            ht.Add(int.Parse("-15375"), "Miu");
            ht.Add(int.Parse("-15369"), "Mo ");
            ht.Add(int.Parse("-15363"), "Mou");
            ht.Add(int.Parse("-15362"), "Mu ");
            ht.Add(int.Parse("-15183"), "Na ");
            ht.Add(int.Parse("-15180"), "Nai");
            ht.Add(int.Parse("-15165"), "Nan");
            ht.Add(int.Parse("-15158"), "Nang");
            ht.Add(int.Parse("-15153"), "Nao");
            ht.Add(int.Parse("-15150"), "Ne ");
            ht.Add(int.Parse("-15149"), "Nei");
            ht.Add(int.Parse("-15144"), "Nen");
            ht.Add(int.Parse("-15143"), "Neng");
            ht.Add(int.Parse("-15141"), "Ni ");
            ht.Add(int.Parse("-15140"), "Nian");
            ht.Add(int.Parse("-15139"), "Niang");
            ht.Add(int.Parse("-15128"), "Niao");
            ht.Add(int.Parse("-15121"), "Nie");
            ht.Add(int.Parse("-15119"), "Nin");
            ht.Add(int.Parse("-15117"), "Ning");
            ht.Add(int.Parse("-15110"), "Niu");
            ht.Add(int.Parse("-15109"), "Nong");
            ht.Add(int.Parse("-14941"), "Nu ");
            ht.Add(int.Parse("-14937"), "Nv ");
            ht.Add(int.Parse("-14933"), "Nuan");
            ht.Add(int.Parse("-14930"), "Nue");
            ht.Add(int.Parse("-14929"), "Nuo");
            ht.Add(int.Parse("-14928"), "Ou ");
            ht.Add(int.Parse("-14926"), "Pa ");
            ht.Add(int.Parse("-14922"), "Pai");
            ht.Add(int.Parse("-14921"), "Pan");
            ht.Add(int.Parse("-14914"), "Pang");
            ht.Add(int.Parse("-14908"), "Pao");
            ht.Add(int.Parse("-14902"), "Pei");
            ht.Add(int.Parse("-14894"), "Pen");
            ht.Add(int.Parse("-14889"), "Peng");
            ht.Add(int.Parse("-14882"), "Pi ");
            ht.Add(int.Parse("-14873"), "Pian");
            ht.Add(int.Parse("-14871"), "Piao");
            ht.Add(int.Parse("-14857"), "Pie");
            ht.Add(int.Parse("-14678"), "Pin");
            ht.Add(int.Parse("-14674"), "Ping");
            ht.Add(int.Parse("-14670"), "Po ");
            ht.Add(int.Parse("-14668"), "Pu ");
            ht.Add(int.Parse("-14663"), "Qi ");
            ht.Add(int.Parse("-14654"), "Qia");
            ht.Add(int.Parse("-14645"), "Qian");
            ht.Add(int.Parse("-14630"), "Qiang");
            ht.Add(int.Parse("-14594"), "Qiao");
            ht.Add(int.Parse("-14429"), "Qie");
            ht.Add(int.Parse("-14407"), "Qin");
            ht.Add(int.Parse("-14399"), "Qing");
            ht.Add(int.Parse("-14384"), "Qiong");
            ht.Add(int.Parse("-14379"), "Qiu");
            ht.Add(int.Parse("-14368"), "Qu ");
            ht.Add(int.Parse("-14355"), "Quan");
            ht.Add(int.Parse("-14353"), "Que");
            ht.Add(int.Parse("-14345"), "Qun");
            ht.Add(int.Parse("-14170"), "Ran");
            ht.Add(int.Parse("-14159"), "Rang");
            ht.Add(int.Parse("-14151"), "Rao");
            ht.Add(int.Parse("-14149"), "Re ");
            ht.Add(int.Parse("-14145"), "Ren");
            ht.Add(int.Parse("-14140"), "Reng");
            ht.Add(int.Parse("-14137"), "Ri ");
            ht.Add(int.Parse("-14135"), "Rong");
            ht.Add(int.Parse("-14125"), "Rou");
            ht.Add(int.Parse("-14123"), "Ru ");
            ht.Add(int.Parse("-14122"), "Ruan");
            ht.Add(int.Parse("-14112"), "Rui");
            ht.Add(int.Parse("-14109"), "Run");
            ht.Add(int.Parse("-14099"), "Ruo");
            ht.Add(int.Parse("-14097"), "Sa ");
            ht.Add(int.Parse("-14094"), "Sai");
            ht.Add(int.Parse("-14092"), "San");
            ht.Add(int.Parse("-14090"), "Sang");
            ht.Add(int.Parse("-14087"), "Sao");
            ht.Add(int.Parse("-14083"), "Se ");
            ht.Add(int.Parse("-13917"), "Sen");
            ht.Add(int.Parse("-13914"), "Seng");
            ht.Add(int.Parse("-13910"), "Sha");
            ht.Add(int.Parse("-13907"), "Shai");
            ht.Add(int.Parse("-13906"), "Shan");
            ht.Add(int.Parse("-13905"), "Shang");
            ht.Add(int.Parse("-13896"), "Shao");
            ht.Add(int.Parse("-13894"), "She");
            ht.Add(int.Parse("-13878"), "Shen");
            ht.Add(int.Parse("-13870"), "Sheng");
            ht.Add(int.Parse("-13859"), "Shi");
            ht.Add(int.Parse("-13847"), "Shou");
            ht.Add(int.Parse("-13831"), "Shu");
            ht.Add(int.Parse("-13658"), "Shua");
            ht.Add(int.Parse("-13611"), "Shuai");
            ht.Add(int.Parse("-13601"), "Shuan");
            ht.Add(int.Parse("-13406"), "Shuang");
            ht.Add(int.Parse("-13404"), "Shui");
            ht.Add(int.Parse("-13400"), "Shun");
            ht.Add(int.Parse("-13398"), "Shuo");
            ht.Add(int.Parse("-13395"), "Si ");
            ht.Add(int.Parse("-13391"), "Song");
            ht.Add(int.Parse("-13387"), "Sou");
            ht.Add(int.Parse("-13383"), "Su ");
            ht.Add(int.Parse("-13367"), "Suan");
            ht.Add(int.Parse("-13359"), "Sui");
            ht.Add(int.Parse("-13356"), "Sun");
            ht.Add(int.Parse("-13343"), "Suo");
            ht.Add(int.Parse("-13340"), "Ta ");
            ht.Add(int.Parse("-13329"), "Tai");
            ht.Add(int.Parse("-13326"), "Tan");
            ht.Add(int.Parse("-13318"), "Tang");
            ht.Add(int.Parse("-13147"), "Tao");
            ht.Add(int.Parse("-13138"), "Te ");
            ht.Add(int.Parse("-13120"), "Teng");
            ht.Add(int.Parse("-13107"), "Ti ");
            ht.Add(int.Parse("-13096"), "Tian");
            ht.Add(int.Parse("-13095"), "Tiao");
            ht.Add(int.Parse("-13091"), "Tie");
            ht.Add(int.Parse("-13076"), "Ting");
            ht.Add(int.Parse("-13068"), "Tong");
            ht.Add(int.Parse("-13063"), "Tou");
            ht.Add(int.Parse("-13060"), "Tu ");
            ht.Add(int.Parse("-12888"), "Tuan");
            ht.Add(int.Parse("-12875"), "Tui");
            ht.Add(int.Parse("-12871"), "Tun");
            ht.Add(int.Parse("-12860"), "Tuo");
            ht.Add(int.Parse("-12858"), "Wa ");
            ht.Add(int.Parse("-12852"), "Wai");
            ht.Add(int.Parse("-12849"), "Wan");
            ht.Add(int.Parse("-12838"), "Wang");
            ht.Add(int.Parse("-12831"), "Wei");
            ht.Add(int.Parse("-12829"), "Wen");
            ht.Add(int.Parse("-12812"), "Weng");
            ht.Add(int.Parse("-12802"), "Wo ");
            ht.Add(int.Parse("-12607"), "Wu ");
            ht.Add(int.Parse("-12597"), "Xi ");
            ht.Add(int.Parse("-12594"), "Xia");
            ht.Add(int.Parse("-12585"), "Xian");
            ht.Add(int.Parse("-12556"), "Xiang");
            ht.Add(int.Parse("-12359"), "Xiao");
            ht.Add(int.Parse("-12346"), "Xie");
            ht.Add(int.Parse("-12320"), "Xin");
            ht.Add(int.Parse("-12300"), "Xing");
            ht.Add(int.Parse("-12120"), "Xiong");
            ht.Add(int.Parse("-12099"), "Xiu");
            ht.Add(int.Parse("-12089"), "Xu ");
            ht.Add(int.Parse("-12074"), "Xuan");
            ht.Add(int.Parse("-12067"), "Xue");
            ht.Add(int.Parse("-12058"), "Xun");
            ht.Add(int.Parse("-12039"), "Ya ");
            ht.Add(int.Parse("-11867"), "Yai");
            ht.Add(int.Parse("-11861"), "Yan");
            ht.Add(int.Parse("-11847"), "Yang");
            ht.Add(int.Parse("-11831"), "Yao");
            ht.Add(int.Parse("-11798"), "Ye ");
            ht.Add(int.Parse("-11781"), "Yi ");
            ht.Add(int.Parse("-11604"), "Yin");
            ht.Add(int.Parse("-11589"), "Ying");
            ht.Add(int.Parse("-11536"), "Yo ");
            ht.Add(int.Parse("-11358"), "Yong");
            ht.Add(int.Parse("-11340"), "You");
            ht.Add(int.Parse("-11339"), "Yu ");
            ht.Add(int.Parse("-11324"), "Yuan");
            ht.Add(int.Parse("-11303"), "Yue");
            ht.Add(int.Parse("-11097"), "Yun");
            ht.Add(int.Parse("-11077"), "Za ");
            ht.Add(int.Parse("-11067"), "Zai");
            ht.Add(int.Parse("-11055"), "Zan");
            ht.Add(int.Parse("-11052"), "Zang");
            ht.Add(int.Parse("-11045"), "Zao");
            ht.Add(int.Parse("-11041"), "Ze ");
            ht.Add(int.Parse("-11038"), "Zei");
            ht.Add(int.Parse("-11024"), "Zen");
            ht.Add(int.Parse("-11020"), "Zeng");
            ht.Add(int.Parse("-11019"), "Zha");
            ht.Add(int.Parse("-11018"), "Zhai");
            ht.Add(int.Parse("-11014"), "Zhan");
            ht.Add(int.Parse("-10838"), "Zhang");
            ht.Add(int.Parse("-10832"), "Zhao");
            ht.Add(int.Parse("-10815"), "Zhe ");
            ht.Add(int.Parse("-10800"), "Zhen");
            ht.Add(int.Parse("-10790"), "Zheng");
            ht.Add(int.Parse("-10780"), "Zhi ");
            ht.Add(int.Parse("-10764"), "Zhong");
            ht.Add(int.Parse("-10587"), "Zhou");
            ht.Add(int.Parse("-10544"), "Zhu ");
            ht.Add(int.Parse("-10533"), "Zhua");
            ht.Add(int.Parse("-10519"), "Zhuai");
            ht.Add(int.Parse("-10331"), "Zhuan");
            ht.Add(int.Parse("-10329"), "Zhuang");
            ht.Add(int.Parse("-10328"), "Zhui");
            ht.Add(int.Parse("-10322"), "Zhun");
            ht.Add(int.Parse("-10315"), "Zhuo");
            ht.Add(int.Parse("-10309"), "Zi ");
            ht.Add(int.Parse("-10307"), "Zong");
            ht.Add(int.Parse("-10296"), "Zou");
            ht.Add(int.Parse("-10281"), "Zu ");
            ht.Add(int.Parse("-10274"), "Zuan");
            ht.Add(int.Parse("-10270"), "Zui");
            ht.Add(int.Parse("-10262"), "Zun");
            ht.Add(int.Parse("-10260"), "Zuo");
            ht.Add(int.Parse("-10256"), "Zha");
            ht.Add(int.Parse("-10254"), "Zhi");
            ht.Add(int.Parse("-10247"), "Zhu");
            return ht;
        }

        #region 和页面相关的函数

        /// <summary>
        /// 获取当前页面客户端的IP
        /// </summary>
        /// <returns>字符形式的IP</returns>
        public static string IP(System.Web.UI.Page p)
        {
            if (p.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                return p.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
            else
                return p.Request.ServerVariables["REMOTE_ADDR"].ToString();
        }

        /// <summary>
        /// 字符串截取函数
        /// </summary>
        /// <param name="str">要截取的字符串</param>
        /// <returns>截取后的字符串</returns>
        public static string TrimEnd(string str)
        {
            if (ValidateHelper.IsBlank(str))
                return "";
            return str.Substring(0, str.Length - 1);
        }

        //===================SQL安全过滤=========================================================

        /// <summary>
        /// 过滤SQL坏符
        /// </summary>
        public static string BadChar(string str)
        {
            string ReturnValue;
            try
            {
                if (!ValidateHelper.IsBlank(str))
                {
                    string[] word = "'|;|,|--|==|and|or|exec|execute|insert|update|select|delete|drop|script".Split('|');
                    for (int i = 0; i <= word.Length - 1; i++)
                        str = Regex.Replace(str, char.IsLetter(word[i][0]) ? "\\b" + word[i] + "\\b" : word[i], "", RegexOptions.IgnoreCase);
                    ReturnValue = str;
                }
                else
                {
                    ReturnValue = "";
                }
            }
            catch
            {
                ReturnValue = "";
            }
            return ReturnValue;
        }

        public static string BadChar(string str, string words)
        {
            if (ValidateHelper.IsBlank(str))
                return "";
            if (!ValidateHelper.IsBlank(words))
            {
                string[] word = words.Split('|');
                for (int i = 0; i <= word.Length - 1; i++)
                {
                    str = str.Replace(word[i], new string('*', word[i].Length));
                }
                return str;
            }
            return str;
        }


        /// <summary>
        ///  接收URL的表单信息(文本类型)
        /// </summary>
        /// <returns>过滤后的字符串</returns>
        public static string GetStr(System.Web.UI.Page p, string Index)
        {
            if (p.Request.QueryString[Index] != null || p.Request.QueryString[Index] != "")
                return BadChar(p.Request.QueryString[Index]);
            else
                return "";

        }

        /// <summary>
        /// 接受表单信息(文本类型)(Post)
        /// </summary>
        /// <param name="p">page页面对象</param>
        /// <param name="Index">字符串</param>
        public static string PostStr(System.Web.UI.Page p, string Index)
        {
            if (p.Request.Form[Index] != null || p.Request.Form[Index] != "")
                return BadChar(p.Request.Form[Index]);
            else
                return "";
        }

        /// <summary>
        /// 接收URL的表单信息(数字类型)
        /// </summary>
        /// <param name="p">page页面对象</param>
        /// <param name="Index">字符串</param>
        public static int GetNum(System.Web.UI.Page p, string Index)
        {
            if (p.Request.QueryString[Index] != null || p.Request.QueryString[Index] != "")
                return ToNum(p.Request.QueryString[Index]);
            else
                return 0;
        }

        /// <summary>
        /// 接收表单信息(数字类型)(Post)
        /// </summary>
        /// <param name="p">page页面对象</param>
        /// <param name="Index">字符串</param>
        public static int PostNum(System.Web.UI.Page p, string Index)
        {
            if (p.Request.Form[Index] != null || p.Request.Form[Index] != "")
                return ToNum(p.Request.Form[Index]);
            else
                return 0;
        }

        /// <summary>
        /// 将字符串转换成数字
        /// </summary>
        /// <param name="str">字符串</param>
        public static int ToNum(string str)
        {
            if (ValidateHelper.IsNumeric(str))
                return Convert.ToInt32(str);
            else
                return 0;
        }

        /// <summary>
        /// 定位到前置焦点
        /// </summary>
        /// <param name="str_Ctl_Name">焦点空间名</param>
        /// <param name="page">Page对象</param>
        public static void GetFocus(string str_Ctl_Name, System.Web.UI.Page page)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "", "<script> try{ document.getElementById('" + str_Ctl_Name + "').select(); document.getElementById('" + str_Ctl_Name + "').focus(); }catch(e){}; </script>");
        }

        /// <summary>
        /// 去除HTML标记  --- Ex.可用来制作新闻内容的摘要
        /// </summary>
        /// <param name="strHtml">需要操作的字符串</param>
        public static string NoHTML(string strHtml)
        {
            string[] aryReg ={
					@"<script[^>]*?>.*?</script>",

					@"<(\/\s*)?!?((\w+:)?\w+)(\w+(\s*=?\s*(([""'])(\\[""'tbnr]|[^\7])*?\7|\w+)|.{0})|\s)*?(\/\s*)?>",
					@"([\r\n])[\s]+",
					@"&(quot|#34);",
					@"&(amp|#38);",
					@"&(lt|#60);",
					@"&(gt|#62);",
					@"&(nbsp|#160);",
					@"&(iexcl|#161);",
					@"&(cent|#162);",
					@"&(pound|#163);",
					@"&(copy|#169);",
					@"&#(\d+);",
					@"-->",
					@"<!--.*\n"
			};
            string strOutput = strHtml;
            string[] strReplace ={
				"",
				"",
				"",
				"\"",
				"&",
				"<",
				">",
				"   ",
				"\xa1",//chr(161),
				"\xa2",//chr(162),
				"\xa3",//chr(163),
				"\xa9",//chr(169),
				"",
				"",
				"",
				""
		};

            for (int i = 0; i < aryReg.Length; i++)
            {
                Regex regex = new Regex(aryReg[i], RegexOptions.IgnoreCase);
                strOutput = regex.Replace(strOutput, strReplace[i]);
            }

            strOutput = System.Web.HttpContext.Current.Server.HtmlEncode(strOutput).Trim();

            return strOutput;
        }
        /// <summary>
        /// 清除不可显示字符
        /// </summary>
        public static string DeleteUnVisibleChar(string sourceString)
        {
            StringBuilder sBuilder = new StringBuilder(131);
            for (int i = 0; i < sourceString.Length; i++)
            {
                int Unicode = sourceString[i];
                if (Unicode >= 16)
                {
                    sBuilder.Append(sourceString[i].ToString());
                }
            }
            return sBuilder.ToString();
        }
        /// <summary>
        /// 截取最后一个指定符号的字符串
        /// </summary>
        public static string GetLastStr(string strOriginal, string strSymbol)
        {
            strOriginal = strOriginal.ToLower();
            int intLocation = strOriginal.LastIndexOf(strSymbol) + strSymbol.Length;//获取最后一个指定符号的位置，并且获取该位置后面的字符串
            strOriginal = strOriginal.Substring(intLocation);
            return strOriginal;
        }

        /// <summary>
        /// 自动产生带日期的特定长随机数
        /// </summary>
        /// <param name="Format">日期格式</param>
        /// <param name="Count">要产生的随机数位数</param>
        public static string DateTimeRandom(string Format, int Count)
        {
            string sRandom = DateTime.Now.ToString(Format);
            sRandom = sRandom.Replace(":", "");
            sRandom = sRandom.Replace("-", "");
            sRandom = sRandom.Replace(" ", "");
            sRandom += StrHelper.GetRandom(Count);//最后位数产生随机数
            return sRandom;
        }

        /// <summary>
        /// 最后位随机数
        /// </summary>
        /// <param name="Count">要产生的随机数位数</param>
        public static string GetRandom(int Count)
        {
            string sRandom = "1";
            int iRan, k;
            for (int i = 0; i < Count - 2; i++)
            {
                sRandom += "0";
            }
            Random ran = new Random();
            iRan = ran.Next(int.Parse(sRandom));
            sRandom = iRan.ToString();
            k = Count - sRandom.Length;
            if (k > 0)
            {
                for (int j = 0; j < k; j++)
                {
                    sRandom += "0";
                }
            }
            return sRandom;
        }

        /// <summary>
        /// 获取URL返回字符串
        /// </summary>
        public static string GetSource(string Url, string charset)
        {
            string htmlResult = "";
            // 设置URL和相关选项
            HttpWebRequest loHttp = (HttpWebRequest)HttpWebRequest.Create(Url);
            loHttp.KeepAlive = false;
            // 发送请求并获取相应回应数据
            try
            {
                HttpWebResponse HttpWResp = (HttpWebResponse)loHttp.GetResponse();
                Stream myStream = HttpWResp.GetResponseStream();
                StreamReader sr = new StreamReader(myStream, Encoding.GetEncoding(charset));
                htmlResult = sr.ReadToEnd();
                // 返回结果网页（html）代码        
                HttpWResp.Close();
                return htmlResult;
            }
            catch (WebException e)
            {
                JsHelper.Alert("抓取网页有误!" + Url + "  所抛错误如下:" + e.ToString());
            }
            return htmlResult;
        }

        /// <summary>
        /// 有效的图片地址
        /// </summary>
        public static string chkImgUrl(string txt, string DomainUrla, string DomainUrlb)
        {
            Regex regex = new Regex("<img.*?[^\\s]*\\ssrc\\s*=\\s*[\"|\']?(?<picurl>[^\\\"\'\\'\r\n( )]+)[\"|\']?\\s*[^>]*(>)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            Match m = regex.Match(txt);
            while (m.Success) //循环匹配项
            {
                string picUrl = m.Groups["picurl"].ToString();
                txt = txt.Replace(m.Value, m.Value.Replace(picUrl, StrHelper.chkurl(picUrl, DomainUrla, DomainUrlb)));
                m = m.NextMatch();
            }
            return txt;
        }

        public static string chkurl(string txt, string DomainUrla, string DomainUrlb)
        {
            if (txt.IndexOf("http://") == 0 || txt.IndexOf("https://") == 0)
            {
                return txt;
            }
            else if (txt.IndexOf("/") == 0)
            {
                txt = DomainUrlb + txt;
                return txt;
            }
            else
            {
                txt = DomainUrla + "/" + txt;
                return txt;
            }
        }

        /// <summary>
        /// 取得图片的src地址列表
        /// </summary>
        public static ArrayList GetPhotoList(string txt)
        {
            ArrayList list = new ArrayList();
            if (!ValidateHelper.IsBlank(txt))
            {
                Regex regex = new Regex("<img.+?src=\"(?<picurl>[^\"]*)\"", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                Match m = regex.Match(txt);
                while (m.Success) //循环匹配项
                {
                    string picUrl;
                    picUrl = m.Groups["picurl"].ToString();
                    if (picUrl != "")
                    {
                        list.Add(picUrl);
                    }
                    m = m.NextMatch();
                }
            }
            return list;
        }

        /// <summary>
        /// 判断后缀名
        /// </summary>
        public static bool CheckExtName(string strExtName, string strExtNameCheck)
        {
            strExtName = strExtName.ToLower();//文件上传隔着用英文逗号如：aaa,bbb,ccc
            string[] words = strExtName.Split(',');
            for (int i = 0; i <= words.Length - 1; i++)
            {
                if (strExtNameCheck.ToLower() == words[i]) return true;
            }
            if (strExtNameCheck == "*") return true;
            return false;
        }

        /// <summary>
        /// 获取当前延时器中的值
        /// </summary>
        public static string GetSession(string paraName, bool IsEncode)
        {
            string rev = "";
            try
            {
                if (IsEncode == true) //需要解密
                {
                    rev = EncryptHelper.Decrypt(HttpContext.Current.Session[paraName].ToString());
                }
                else  //不需要解密
                {
                    rev = HttpContext.Current.Session[paraName].ToString();
                }
            }
            catch (NullReferenceException e)
            {
                rev = "";
            }
            return rev;
        }

        /// <summary>
        /// 获取页面提交的参数的值
        /// </summary>
        public static string GetParaValue(string paraName, bool IsEncode)
        {
            string rev = "";
            try
            {
                if (IsEncode == true) //需要解密
                {
                    rev = EncryptHelper.Decrypt(HttpContext.Current.Request[paraName]);
                }
                else  //不需要解密
                {
                    rev = HttpContext.Current.Request[paraName];
                }
            }
            catch (NullReferenceException e)
            {
                rev = "";
            }
            return rev;
        }

        /// <summary>
        /// 获取客户端Cookie
        /// </summary>
        public static string GetCookies(string paraName, bool IsEncode)
        {
            string rev = "";
            if (HttpContext.Current.Request.Cookies[paraName] != null)
            {
                if (IsEncode)
                {
                    rev = EncryptHelper.Decrypt(HttpContext.Current.Request.Cookies[paraName].Value);
                }
                else
                {
                    rev = HttpContext.Current.Request.Cookies[paraName].Value;
                }
            }
            return rev;
        }
        #endregion
    }
}
