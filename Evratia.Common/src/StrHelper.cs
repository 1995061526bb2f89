/*
 * Supplies static and instance string helpers for an ASP.NET Web Forms site, plus a few readers
 * that pull values from the current page, request, session and cookies. Text is measured and cut
 * by a byte weight taken from the default encoding. Chinese text becomes pinyin by joining each
 * two-byte pair into one negative number and looking it up in a table that is rebuilt on every
 * call. Query-string and form readers pass their values through BadChar or ToNum before returning
 * them. The session, parameter and cookie readers can pass values through EncryptHelper.Decrypt,
 * and many helpers need HttpContext.Current or a live Page, so they only work inside a request.
 */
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
            // Any input that ValidateHelper.IsBlank accepts counts as 0, so the encoder is never
            // reached for it.
            if (ValidateHelper.IsBlank(str))
                return 0;
            // Encoding.Default is the process's default code page, so the result is a byte count,
            // not a character count. Under a double-byte code page each Chinese character adds 2,
            // which is the weighting the summary describes.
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
            // Calling ToString on a null Temp throws NullReferenceException, so callers must pass
            // a non-null string.
            string strTemp = Temp.ToString();
            // Cutting only happens when the character count exceeds Length. A shorter string is
            // returned unchanged even if its weighted length is larger, for example two Chinese
            // characters with Length 3.
            if (strTemp.Length > Length)
            {
                int lNum = 0;
                char[] Nchar = Temp.ToCharArray();
                StringBuilder tempStr = new StringBuilder();
                // The C# escapes \x00 and \xff put the characters U+0000 and U+00FF into the
                // pattern, so the class matches any character from 0 to 255. Those weigh 1 and
                // every other character weighs 2.
                Regex regex = new Regex("[\x00-\xff]", RegexOptions.Compiled);
                for (int i = 0; i < Nchar.Length; i++)
                {
                    // The limit is checked before appending, so the last character added can push
                    // the weight past Length. With Length 3 and "abcdef": a, b and c bring lNum to
                    // 3, d is still appended because 3 > 3 is false, and the loop stops at e,
                    // giving "abcd".
                    if (lNum > Length)
                    {
                        break;
                    }
                    // Each character is tested on its own as a one-character string. Both branches
                    // append the character and differ only in how much weight they add.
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
                // IsPoint adds one "." after the cut text, and only on the cutting path.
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
            // Only the first draw uses this time-seeded instance. Calls made in quick succession
            // can get the same seed and so the same first character.
            Random rand = new Random();
            string[] chars = "0,1,2,3,4,5,6,7,8,9,a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,v,w,x,y,z".Split(',');
            // The loop runs VcodeNum times, once per output character. Zero or a negative count
            // skips it and returns "".
            for (int i = 1; i < VcodeNum + 1; i++)
            {
                if (temp != -1)
                {
                    // From the second character on, a new generator is seeded from the position,
                    // the previous index and the truncated tick count. The int cast of Ticks keeps
                    // only the low 32 bits, and a previous index of 0 makes the seed 0.
                    rand = new Random(i * temp * (int)DateTime.Now.Ticks);
                }
                // The result is an index from 0 to 34 into chars.
                int t = rand.Next(35);
                // When the same index comes up twice in a row, the partial code is discarded and
                // the whole code is generated again by a recursive call. The output therefore
                // never has two equal neighbouring characters.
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
            // The input is split into bytes with the default code page, and the loop below walks
            // those bytes, not characters. A null str_Spell makes GetBytes throw.
            Byte[] byte_Array = System.Text.Encoding.Default.GetBytes(str_Spell);
            int num;
            StringBuilder var_Temp = new StringBuilder();
            // The lookup table is built anew on every call and cleared at the end, so no state is
            // shared between calls. This is also why the method needs an instance of StrHelper.
            Hashtable ht = GetSpellTable();
            for (int i = 0; i < byte_Array.Length; i++)
            {
                num = byte_Array[i];
                // A byte of 160 or less is copied as a single char. A high byte in the last
                // position is also copied as a char, because it has no partner byte to pair with.
                if (num <= 160 || i == byte_Array.Length - 1)
                    //添加Ascii字符
                    var_Temp.Append((char)num);
                else
                {
                    //拼音转换
                    ++i;
                    // The high byte and the next byte form one number offset by 65536. For
                    // example, bytes 176 and 161 give 176*256+161-65536 = -20319, which is the
                    // smallest table key.
                    num = num * 256 + byte_Array[i] - 65536;
                    var_Temp.Append(GetSpell(ht, num));
                }
            }
            // Clearing the table only empties it; a new one is built on the next call anyway.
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
                // The keys mark the start of each syllable's range, so stepping num down until it
                // hits a key finds the largest key that is not above it. The loop always ends
                // because the lower bound -20319 is itself a key. For example, -20318 steps once
                // to -20319 and yields "Ai ".
                while (!ht.ContainsKey(num))
                    --num;
                return ht[num].ToString();
            }
            else
            {
                // Pairs outside the table's range add nothing to the output, so those characters
                // are dropped rather than copied.
                return "";
            }
        }
        /// <summary>
        /// Keys must stay unique, because Hashtable.Add throws ArgumentException on a duplicate
        /// key. They are listed in ascending order, and GetSpell's downward walk depends on -20319
        /// and -10247 being present as the range ends.
        /// </summary>
        private Hashtable GetSpellTable()
        {
            Hashtable ht = new Hashtable();
            // Each key is parsed from text at run time. Values shorter than four letters carry a
            // trailing space, and GetChinese copies that space into its output as is.
            ht.Add(int.Parse(string.Intern("-20319")), string.Intern("Ai "));
            ht.Add(int.Parse(string.Intern("-20317")), string.Intern("Ang"));
            ht.Add(int.Parse(string.Intern("-20304")), string.Intern("Ao "));
            ht.Add(int.Parse(string.Intern("-20295")), string.Intern("Ba "));
            ht.Add(int.Parse(string.Intern("-20292")), string.Intern("Bai"));
            ht.Add(int.Parse(string.Intern("-20283")), string.Intern("Ban"));
            ht.Add(int.Parse(string.Intern("-20265")), string.Intern("Bang"));
            ht.Add(int.Parse(string.Intern("-20257")), string.Intern("Bao"));
            ht.Add(int.Parse(string.Intern("-20242")), string.Intern("Bei"));
            ht.Add(int.Parse(string.Intern("-20230")), string.Intern("Ben"));
            ht.Add(int.Parse(string.Intern("-20051")), string.Intern("Beng"));
            ht.Add(int.Parse(string.Intern("-20036")), string.Intern("Bi "));
            ht.Add(int.Parse(string.Intern("-20032")), string.Intern("Bian"));
            ht.Add(int.Parse(string.Intern("-20026")), string.Intern("Biao"));
            ht.Add(int.Parse(string.Intern("-20002")), string.Intern("Bie"));
            ht.Add(int.Parse(string.Intern("-19990")), string.Intern("Bin"));
            ht.Add(int.Parse(string.Intern("-19986")), string.Intern("Bing"));
            ht.Add(int.Parse(string.Intern("-19982")), string.Intern("Bo "));
            ht.Add(int.Parse(string.Intern("-19976")), string.Intern("Bu "));
            ht.Add(int.Parse(string.Intern("-19805")), string.Intern("Ca "));
            ht.Add(int.Parse(string.Intern("-19784")), string.Intern("Cai"));
            ht.Add(int.Parse(string.Intern("-19775")), string.Intern("Can"));
            ht.Add(int.Parse(string.Intern("-19774")), string.Intern("Cang"));
            ht.Add(int.Parse(string.Intern("-19763")), string.Intern("Cao"));
            ht.Add(int.Parse(string.Intern("-19756")), string.Intern("Ce "));
            ht.Add(int.Parse(string.Intern("-19751")), string.Intern("Ceng"));
            ht.Add(int.Parse(string.Intern("-19746")), string.Intern("Cha"));
            ht.Add(int.Parse(string.Intern("-19741")), string.Intern("Chai"));
            ht.Add(int.Parse(string.Intern("-19739")), string.Intern("Chan"));
            ht.Add(int.Parse(string.Intern("-19728")), string.Intern("Chang"));
            ht.Add(int.Parse(string.Intern("-19725")), string.Intern("Chao"));
            ht.Add(int.Parse(string.Intern("-19715")), string.Intern("Che "));
            ht.Add(int.Parse(string.Intern("-19540")), string.Intern("Chen"));
            ht.Add(int.Parse(string.Intern("-19531")), string.Intern("Cheng"));
            ht.Add(int.Parse(string.Intern("-19525")), string.Intern("Chi"));
            ht.Add(int.Parse(string.Intern("-19515")), string.Intern("Chong"));
            ht.Add(int.Parse(string.Intern("-19500")), string.Intern("Chou"));
            ht.Add(int.Parse(string.Intern("-19484")), string.Intern("Chu"));
            ht.Add(int.Parse(string.Intern("-19479")), string.Intern("Chuai"));
            ht.Add(int.Parse(string.Intern("-19467")), string.Intern("Chuan"));
            ht.Add(int.Parse(string.Intern("-19289")), string.Intern("Chuang"));
            ht.Add(int.Parse(string.Intern("-19288")), string.Intern("Chui"));
            ht.Add(int.Parse(string.Intern("-19281")), string.Intern("Chun"));
            ht.Add(int.Parse(string.Intern("-19275")), string.Intern("Chuo"));
            ht.Add(int.Parse(string.Intern("-19270")), string.Intern("Ci "));
            ht.Add(int.Parse(string.Intern("-19263")), string.Intern("Cong"));
            ht.Add(int.Parse(string.Intern("-19261")), string.Intern("Cou"));
            ht.Add(int.Parse(string.Intern("-19249")), string.Intern("Cu "));
            ht.Add(int.Parse(string.Intern("-19243")), string.Intern("Cuan"));
            ht.Add(int.Parse(string.Intern("-19242")), string.Intern("Cui"));
            ht.Add(int.Parse(string.Intern("-19238")), string.Intern("Cun"));
            ht.Add(int.Parse(string.Intern("-19235")), string.Intern("Cuo"));
            ht.Add(int.Parse(string.Intern("-19227")), string.Intern("Da "));
            ht.Add(int.Parse(string.Intern("-19224")), string.Intern("Dai"));
            ht.Add(int.Parse(string.Intern("-19218")), string.Intern("Dan"));
            ht.Add(int.Parse(string.Intern("-19212")), string.Intern("Dang"));
            ht.Add(int.Parse(string.Intern("-19038")), string.Intern("Dao"));
            ht.Add(int.Parse(string.Intern("-19023")), string.Intern("De "));
            ht.Add(int.Parse(string.Intern("-19018")), string.Intern("Deng"));
            ht.Add(int.Parse(string.Intern("-19006")), string.Intern("Di "));
            ht.Add(int.Parse(string.Intern("-19003")), string.Intern("Dian"));
            ht.Add(int.Parse(string.Intern("-18996")), string.Intern("Diao"));
            ht.Add(int.Parse(string.Intern("-18977")), string.Intern("Die"));
            ht.Add(int.Parse(string.Intern("-18961")), string.Intern("Ding"));
            ht.Add(int.Parse(string.Intern("-18952")), string.Intern("Diu"));
            ht.Add(int.Parse(string.Intern("-18783")), string.Intern("Dong"));
            ht.Add(int.Parse(string.Intern("-18774")), string.Intern("Dou"));
            ht.Add(int.Parse(string.Intern("-18773")), string.Intern("Du "));
            ht.Add(int.Parse(string.Intern("-18763")), string.Intern("Duan"));
            ht.Add(int.Parse(string.Intern("-18756")), string.Intern("Dui"));
            ht.Add(int.Parse(string.Intern("-18741")), string.Intern("Dun"));
            ht.Add(int.Parse(string.Intern("-18735")), string.Intern("Duo"));
            ht.Add(int.Parse(string.Intern("-18731")), string.Intern("E "));
            ht.Add(int.Parse(string.Intern("-18722")), string.Intern("En "));
            ht.Add(int.Parse(string.Intern("-18710")), string.Intern("Er "));
            ht.Add(int.Parse(string.Intern("-18697")), string.Intern("Fa "));
            ht.Add(int.Parse(string.Intern("-18696")), string.Intern("Fan"));
            ht.Add(int.Parse(string.Intern("-18526")), string.Intern("Fang"));
            ht.Add(int.Parse(string.Intern("-18518")), string.Intern("Fei"));
            ht.Add(int.Parse(string.Intern("-18501")), string.Intern("Fen"));
            ht.Add(int.Parse(string.Intern("-18490")), string.Intern("Feng"));
            ht.Add(int.Parse(string.Intern("-18478")), string.Intern("Fo "));
            ht.Add(int.Parse(string.Intern("-18463")), string.Intern("Fou"));
            ht.Add(int.Parse(string.Intern("-18448")), string.Intern("Fu "));
            ht.Add(int.Parse(string.Intern("-18447")), string.Intern("Ga "));
            ht.Add(int.Parse(string.Intern("-18446")), string.Intern("Gai"));
            ht.Add(int.Parse(string.Intern("-18239")), string.Intern("Gan"));
            ht.Add(int.Parse(string.Intern("-18237")), string.Intern("Gang"));
            ht.Add(int.Parse(string.Intern("-18231")), string.Intern("Gao"));
            ht.Add(int.Parse(string.Intern("-18220")), string.Intern("Ge "));
            ht.Add(int.Parse(string.Intern("-18211")), string.Intern("Gei"));
            ht.Add(int.Parse(string.Intern("-18201")), string.Intern("Gen"));
            ht.Add(int.Parse(string.Intern("-18184")), string.Intern("Geng"));
            ht.Add(int.Parse(string.Intern("-18183")), string.Intern("Gong"));
            ht.Add(int.Parse(string.Intern("-18181")), string.Intern("Gou"));
            ht.Add(int.Parse(string.Intern("-18012")), string.Intern("Gu "));
            ht.Add(int.Parse(string.Intern("-17997")), string.Intern("Gua"));
            ht.Add(int.Parse(string.Intern("-17988")), string.Intern("Guai"));
            ht.Add(int.Parse(string.Intern("-17970")), string.Intern("Guan"));
            ht.Add(int.Parse(string.Intern("-17964")), string.Intern("Guang"));
            ht.Add(int.Parse(string.Intern("-17961")), string.Intern("Gui"));
            ht.Add(int.Parse(string.Intern("-17950")), string.Intern("Gun"));
            ht.Add(int.Parse(string.Intern("-17947")), string.Intern("Guo"));
            ht.Add(int.Parse(string.Intern("-17931")), string.Intern("Ha "));
            ht.Add(int.Parse(string.Intern("-17928")), string.Intern("Hai"));
            ht.Add(int.Parse(string.Intern("-17922")), string.Intern("Han"));
            ht.Add(int.Parse(string.Intern("-17759")), string.Intern("Hang"));
            ht.Add(int.Parse(string.Intern("-17752")), string.Intern("Hao"));
            ht.Add(int.Parse(string.Intern("-17733")), string.Intern("He "));
            ht.Add(int.Parse(string.Intern("-17730")), string.Intern("Hei"));
            ht.Add(int.Parse(string.Intern("-17721")), string.Intern("Hen"));
            ht.Add(int.Parse(string.Intern("-17703")), string.Intern("Heng"));
            ht.Add(int.Parse(string.Intern("-17701")), string.Intern("Hong"));
            ht.Add(int.Parse(string.Intern("-17697")), string.Intern("Hou"));
            ht.Add(int.Parse(string.Intern("-17692")), string.Intern("Hu "));
            ht.Add(int.Parse(string.Intern("-17683")), string.Intern("Hua"));
            ht.Add(int.Parse(string.Intern("-17676")), string.Intern("Huai"));
            ht.Add(int.Parse(string.Intern("-17496")), string.Intern("Huan"));
            ht.Add(int.Parse(string.Intern("-17487")), string.Intern("Huang"));
            ht.Add(int.Parse(string.Intern("-17482")), string.Intern("Hui"));
            ht.Add(int.Parse(string.Intern("-17468")), string.Intern("Hun"));
            ht.Add(int.Parse(string.Intern("-17454")), string.Intern("Huo"));
            ht.Add(int.Parse(string.Intern("-17433")), string.Intern("Ji "));
            ht.Add(int.Parse(string.Intern("-17427")), string.Intern("Jia"));
            ht.Add(int.Parse(string.Intern("-17417")), string.Intern("Jian"));
            ht.Add(int.Parse(string.Intern("-17202")), string.Intern("Jiang"));
            ht.Add(int.Parse(string.Intern("-17185")), string.Intern("Jiao"));
            ht.Add(int.Parse(string.Intern("-16983")), string.Intern("Jie"));
            ht.Add(int.Parse(string.Intern("-16970")), string.Intern("Jin"));
            ht.Add(int.Parse(string.Intern("-16942")), string.Intern("Jing"));
            ht.Add(int.Parse(string.Intern("-16915")), string.Intern("Jiong"));
            ht.Add(int.Parse(string.Intern("-16733")), string.Intern("Jiu"));
            ht.Add(int.Parse(string.Intern("-16708")), string.Intern("Ju "));
            ht.Add(int.Parse(string.Intern("-16706")), string.Intern("Juan"));
            ht.Add(int.Parse(string.Intern("-16689")), string.Intern("Jue"));
            ht.Add(int.Parse(string.Intern("-16664")), string.Intern("Jun"));
            ht.Add(int.Parse(string.Intern("-16657")), string.Intern("Ka "));
            ht.Add(int.Parse(string.Intern("-16647")), string.Intern("Kai"));
            ht.Add(int.Parse(string.Intern("-16474")), string.Intern("Kan"));
            ht.Add(int.Parse(string.Intern("-16470")), string.Intern("Kang"));
            ht.Add(int.Parse(string.Intern("-16465")), string.Intern("Kao"));
            ht.Add(int.Parse(string.Intern("-16459")), string.Intern("Ke "));
            ht.Add(int.Parse(string.Intern("-16452")), string.Intern("Ken"));
            ht.Add(int.Parse(string.Intern("-16448")), string.Intern("Keng"));
            ht.Add(int.Parse(string.Intern("-16433")), string.Intern("Kong"));
            ht.Add(int.Parse(string.Intern("-16429")), string.Intern("Kou"));
            ht.Add(int.Parse(string.Intern("-16427")), string.Intern("Ku "));
            ht.Add(int.Parse(string.Intern("-16423")), string.Intern("Kua"));
            ht.Add(int.Parse(string.Intern("-16419")), string.Intern("Kuai"));
            ht.Add(int.Parse(string.Intern("-16412")), string.Intern("Kuan"));
            ht.Add(int.Parse(string.Intern("-16407")), string.Intern("Kuang"));
            ht.Add(int.Parse(string.Intern("-16403")), string.Intern("Kui"));
            ht.Add(int.Parse(string.Intern("-16401")), string.Intern("Kun"));
            ht.Add(int.Parse(string.Intern("-16393")), string.Intern("Kuo"));
            ht.Add(int.Parse(string.Intern("-16220")), string.Intern("La "));
            ht.Add(int.Parse(string.Intern("-16216")), string.Intern("Lai"));
            ht.Add(int.Parse(string.Intern("-16212")), string.Intern("Lan"));
            ht.Add(int.Parse(string.Intern("-16205")), string.Intern("Lang"));
            ht.Add(int.Parse(string.Intern("-16202")), string.Intern("Lao"));
            ht.Add(int.Parse(string.Intern("-16187")), string.Intern("Le "));
            ht.Add(int.Parse(string.Intern("-16180")), string.Intern("Lei"));
            ht.Add(int.Parse(string.Intern("-16171")), string.Intern("Leng"));
            ht.Add(int.Parse(string.Intern("-16169")), string.Intern("Li "));
            ht.Add(int.Parse(string.Intern("-16158")), string.Intern("Lia"));
            ht.Add(int.Parse(string.Intern("-16155")), string.Intern("Lian"));
            ht.Add(int.Parse(string.Intern("-15959")), string.Intern("Liang"));
            ht.Add(int.Parse(string.Intern("-15958")), string.Intern("Liao"));
            ht.Add(int.Parse(string.Intern("-15944")), string.Intern("Lie"));
            ht.Add(int.Parse(string.Intern("-15933")), string.Intern("Lin"));
            ht.Add(int.Parse(string.Intern("-15920")), string.Intern("Ling"));
            ht.Add(int.Parse(string.Intern("-15915")), string.Intern("Liu"));
            ht.Add(int.Parse(string.Intern("-15903")), string.Intern("Long"));
            ht.Add(int.Parse(string.Intern("-15889")), string.Intern("Lou"));
            ht.Add(int.Parse(string.Intern("-15878")), string.Intern("Lu "));
            ht.Add(int.Parse(string.Intern("-15707")), string.Intern("Lv "));
            ht.Add(int.Parse(string.Intern("-15701")), string.Intern("Luan"));
            ht.Add(int.Parse(string.Intern("-15681")), string.Intern("Lue"));
            ht.Add(int.Parse(string.Intern("-15667")), string.Intern("Lun"));
            ht.Add(int.Parse(string.Intern("-15661")), string.Intern("Luo"));
            ht.Add(int.Parse(string.Intern("-15659")), string.Intern("Ma "));
            ht.Add(int.Parse(string.Intern("-15652")), string.Intern("Mai"));
            ht.Add(int.Parse(string.Intern("-15640")), string.Intern("Man"));
            ht.Add(int.Parse(string.Intern("-15631")), string.Intern("Mang"));
            ht.Add(int.Parse(string.Intern("-15625")), string.Intern("Mao"));
            ht.Add(int.Parse(string.Intern("-15454")), string.Intern("Me "));
            ht.Add(int.Parse(string.Intern("-15448")), string.Intern("Mei"));
            ht.Add(int.Parse(string.Intern("-15436")), string.Intern("Men"));
            ht.Add(int.Parse(string.Intern("-15435")), string.Intern("Meng"));
            ht.Add(int.Parse(string.Intern("-15419")), string.Intern("Mi "));
            ht.Add(int.Parse(string.Intern("-15416")), string.Intern("Mian"));
            ht.Add(int.Parse(string.Intern("-15408")), string.Intern("Miao"));
            ht.Add(int.Parse(string.Intern("-15394")), string.Intern("Mie"));
            ht.Add(int.Parse(string.Intern("-15385")), string.Intern("Min"));
            ht.Add(int.Parse(string.Intern("-15377")), string.Intern("Ming"));
            ht.Add(int.Parse(string.Intern("-15375")), string.Intern("Miu"));
            ht.Add(int.Parse(string.Intern("-15369")), string.Intern("Mo "));
            ht.Add(int.Parse(string.Intern("-15363")), string.Intern("Mou"));
            ht.Add(int.Parse(string.Intern("-15362")), string.Intern("Mu "));
            ht.Add(int.Parse(string.Intern("-15183")), string.Intern("Na "));
            ht.Add(int.Parse(string.Intern("-15180")), string.Intern("Nai"));
            ht.Add(int.Parse(string.Intern("-15165")), string.Intern("Nan"));
            ht.Add(int.Parse(string.Intern("-15158")), string.Intern("Nang"));
            ht.Add(int.Parse(string.Intern("-15153")), string.Intern("Nao"));
            ht.Add(int.Parse(string.Intern("-15150")), string.Intern("Ne "));
            ht.Add(int.Parse(string.Intern("-15149")), string.Intern("Nei"));
            ht.Add(int.Parse(string.Intern("-15144")), string.Intern("Nen"));
            ht.Add(int.Parse(string.Intern("-15143")), string.Intern("Neng"));
            ht.Add(int.Parse(string.Intern("-15141")), string.Intern("Ni "));
            ht.Add(int.Parse(string.Intern("-15140")), string.Intern("Nian"));
            ht.Add(int.Parse(string.Intern("-15139")), string.Intern("Niang"));
            ht.Add(int.Parse(string.Intern("-15128")), string.Intern("Niao"));
            ht.Add(int.Parse(string.Intern("-15121")), string.Intern("Nie"));
            ht.Add(int.Parse(string.Intern("-15119")), string.Intern("Nin"));
            ht.Add(int.Parse(string.Intern("-15117")), string.Intern("Ning"));
            ht.Add(int.Parse(string.Intern("-15110")), string.Intern("Niu"));
            ht.Add(int.Parse(string.Intern("-15109")), string.Intern("Nong"));
            ht.Add(int.Parse(string.Intern("-14941")), string.Intern("Nu "));
            ht.Add(int.Parse(string.Intern("-14937")), string.Intern("Nv "));
            ht.Add(int.Parse(string.Intern("-14933")), string.Intern("Nuan"));
            ht.Add(int.Parse(string.Intern("-14930")), string.Intern("Nue"));
            ht.Add(int.Parse(string.Intern("-14929")), string.Intern("Nuo"));
            ht.Add(int.Parse(string.Intern("-14928")), string.Intern("Ou "));
            ht.Add(int.Parse(string.Intern("-14926")), string.Intern("Pa "));
            ht.Add(int.Parse(string.Intern("-14922")), string.Intern("Pai"));
            ht.Add(int.Parse(string.Intern("-14921")), string.Intern("Pan"));
            ht.Add(int.Parse(string.Intern("-14914")), string.Intern("Pang"));
            ht.Add(int.Parse(string.Intern("-14908")), string.Intern("Pao"));
            ht.Add(int.Parse(string.Intern("-14902")), string.Intern("Pei"));
            ht.Add(int.Parse(string.Intern("-14894")), string.Intern("Pen"));
            ht.Add(int.Parse(string.Intern("-14889")), string.Intern("Peng"));
            ht.Add(int.Parse(string.Intern("-14882")), string.Intern("Pi "));
            ht.Add(int.Parse(string.Intern("-14873")), string.Intern("Pian"));
            ht.Add(int.Parse(string.Intern("-14871")), string.Intern("Piao"));
            ht.Add(int.Parse(string.Intern("-14857")), string.Intern("Pie"));
            ht.Add(int.Parse(string.Intern("-14678")), string.Intern("Pin"));
            ht.Add(int.Parse(string.Intern("-14674")), string.Intern("Ping"));
            ht.Add(int.Parse(string.Intern("-14670")), string.Intern("Po "));
            ht.Add(int.Parse(string.Intern("-14668")), string.Intern("Pu "));
            ht.Add(int.Parse(string.Intern("-14663")), string.Intern("Qi "));
            ht.Add(int.Parse(string.Intern("-14654")), string.Intern("Qia"));
            ht.Add(int.Parse(string.Intern("-14645")), string.Intern("Qian"));
            ht.Add(int.Parse(string.Intern("-14630")), string.Intern("Qiang"));
            ht.Add(int.Parse(string.Intern("-14594")), string.Intern("Qiao"));
            ht.Add(int.Parse(string.Intern("-14429")), string.Intern("Qie"));
            ht.Add(int.Parse(string.Intern("-14407")), string.Intern("Qin"));
            ht.Add(int.Parse(string.Intern("-14399")), string.Intern("Qing"));
            ht.Add(int.Parse(string.Intern("-14384")), string.Intern("Qiong"));
            ht.Add(int.Parse(string.Intern("-14379")), string.Intern("Qiu"));
            ht.Add(int.Parse(string.Intern("-14368")), string.Intern("Qu "));
            ht.Add(int.Parse(string.Intern("-14355")), string.Intern("Quan"));
            ht.Add(int.Parse(string.Intern("-14353")), string.Intern("Que"));
            ht.Add(int.Parse(string.Intern("-14345")), string.Intern("Qun"));
            ht.Add(int.Parse(string.Intern("-14170")), string.Intern("Ran"));
            ht.Add(int.Parse(string.Intern("-14159")), string.Intern("Rang"));
            ht.Add(int.Parse(string.Intern("-14151")), string.Intern("Rao"));
            ht.Add(int.Parse(string.Intern("-14149")), string.Intern("Re "));
            ht.Add(int.Parse(string.Intern("-14145")), string.Intern("Ren"));
            ht.Add(int.Parse(string.Intern("-14140")), string.Intern("Reng"));
            ht.Add(int.Parse(string.Intern("-14137")), string.Intern("Ri "));
            ht.Add(int.Parse(string.Intern("-14135")), string.Intern("Rong"));
            ht.Add(int.Parse(string.Intern("-14125")), string.Intern("Rou"));
            ht.Add(int.Parse(string.Intern("-14123")), string.Intern("Ru "));
            ht.Add(int.Parse(string.Intern("-14122")), string.Intern("Ruan"));
            ht.Add(int.Parse(string.Intern("-14112")), string.Intern("Rui"));
            ht.Add(int.Parse(string.Intern("-14109")), string.Intern("Run"));
            ht.Add(int.Parse(string.Intern("-14099")), string.Intern("Ruo"));
            ht.Add(int.Parse(string.Intern("-14097")), string.Intern("Sa "));
            ht.Add(int.Parse(string.Intern("-14094")), string.Intern("Sai"));
            ht.Add(int.Parse(string.Intern("-14092")), string.Intern("San"));
            ht.Add(int.Parse(string.Intern("-14090")), string.Intern("Sang"));
            ht.Add(int.Parse(string.Intern("-14087")), string.Intern("Sao"));
            ht.Add(int.Parse(string.Intern("-14083")), string.Intern("Se "));
            ht.Add(int.Parse(string.Intern("-13917")), string.Intern("Sen"));
            ht.Add(int.Parse(string.Intern("-13914")), string.Intern("Seng"));
            ht.Add(int.Parse(string.Intern("-13910")), string.Intern("Sha"));
            ht.Add(int.Parse(string.Intern("-13907")), string.Intern("Shai"));
            ht.Add(int.Parse(string.Intern("-13906")), string.Intern("Shan"));
            ht.Add(int.Parse(string.Intern("-13905")), string.Intern("Shang"));
            ht.Add(int.Parse(string.Intern("-13896")), string.Intern("Shao"));
            ht.Add(int.Parse(string.Intern("-13894")), string.Intern("She"));
            ht.Add(int.Parse(string.Intern("-13878")), string.Intern("Shen"));
            ht.Add(int.Parse(string.Intern("-13870")), string.Intern("Sheng"));
            ht.Add(int.Parse(string.Intern("-13859")), string.Intern("Shi"));
            ht.Add(int.Parse(string.Intern("-13847")), string.Intern("Shou"));
            ht.Add(int.Parse(string.Intern("-13831")), string.Intern("Shu"));
            ht.Add(int.Parse(string.Intern("-13658")), string.Intern("Shua"));
            ht.Add(int.Parse(string.Intern("-13611")), string.Intern("Shuai"));
            ht.Add(int.Parse(string.Intern("-13601")), string.Intern("Shuan"));
            ht.Add(int.Parse(string.Intern("-13406")), string.Intern("Shuang"));
            ht.Add(int.Parse(string.Intern("-13404")), string.Intern("Shui"));
            ht.Add(int.Parse(string.Intern("-13400")), string.Intern("Shun"));
            ht.Add(int.Parse(string.Intern("-13398")), string.Intern("Shuo"));
            ht.Add(int.Parse(string.Intern("-13395")), string.Intern("Si "));
            ht.Add(int.Parse(string.Intern("-13391")), string.Intern("Song"));
            ht.Add(int.Parse(string.Intern("-13387")), string.Intern("Sou"));
            ht.Add(int.Parse(string.Intern("-13383")), string.Intern("Su "));
            ht.Add(int.Parse(string.Intern("-13367")), string.Intern("Suan"));
            ht.Add(int.Parse(string.Intern("-13359")), string.Intern("Sui"));
            ht.Add(int.Parse(string.Intern("-13356")), string.Intern("Sun"));
            ht.Add(int.Parse(string.Intern("-13343")), string.Intern("Suo"));
            ht.Add(int.Parse(string.Intern("-13340")), string.Intern("Ta "));
            ht.Add(int.Parse(string.Intern("-13329")), string.Intern("Tai"));
            ht.Add(int.Parse(string.Intern("-13326")), string.Intern("Tan"));
            ht.Add(int.Parse(string.Intern("-13318")), string.Intern("Tang"));
            ht.Add(int.Parse(string.Intern("-13147")), string.Intern("Tao"));
            ht.Add(int.Parse(string.Intern("-13138")), string.Intern("Te "));
            ht.Add(int.Parse(string.Intern("-13120")), string.Intern("Teng"));
            ht.Add(int.Parse(string.Intern("-13107")), string.Intern("Ti "));
            ht.Add(int.Parse(string.Intern("-13096")), string.Intern("Tian"));
            ht.Add(int.Parse(string.Intern("-13095")), string.Intern("Tiao"));
            ht.Add(int.Parse(string.Intern("-13091")), string.Intern("Tie"));
            ht.Add(int.Parse(string.Intern("-13076")), string.Intern("Ting"));
            ht.Add(int.Parse(string.Intern("-13068")), string.Intern("Tong"));
            ht.Add(int.Parse(string.Intern("-13063")), string.Intern("Tou"));
            ht.Add(int.Parse(string.Intern("-13060")), string.Intern("Tu "));
            ht.Add(int.Parse(string.Intern("-12888")), string.Intern("Tuan"));
            ht.Add(int.Parse(string.Intern("-12875")), string.Intern("Tui"));
            ht.Add(int.Parse(string.Intern("-12871")), string.Intern("Tun"));
            ht.Add(int.Parse(string.Intern("-12860")), string.Intern("Tuo"));
            ht.Add(int.Parse(string.Intern("-12858")), string.Intern("Wa "));
            ht.Add(int.Parse(string.Intern("-12852")), string.Intern("Wai"));
            ht.Add(int.Parse(string.Intern("-12849")), string.Intern("Wan"));
            ht.Add(int.Parse(string.Intern("-12838")), string.Intern("Wang"));
            ht.Add(int.Parse(string.Intern("-12831")), string.Intern("Wei"));
            ht.Add(int.Parse(string.Intern("-12829")), string.Intern("Wen"));
            ht.Add(int.Parse(string.Intern("-12812")), string.Intern("Weng"));
            ht.Add(int.Parse(string.Intern("-12802")), string.Intern("Wo "));
            ht.Add(int.Parse(string.Intern("-12607")), string.Intern("Wu "));
            ht.Add(int.Parse(string.Intern("-12597")), string.Intern("Xi "));
            ht.Add(int.Parse(string.Intern("-12594")), string.Intern("Xia"));
            ht.Add(int.Parse(string.Intern("-12585")), string.Intern("Xian"));
            ht.Add(int.Parse(string.Intern("-12556")), string.Intern("Xiang"));
            ht.Add(int.Parse(string.Intern("-12359")), string.Intern("Xiao"));
            ht.Add(int.Parse(string.Intern("-12346")), string.Intern("Xie"));
            ht.Add(int.Parse(string.Intern("-12320")), string.Intern("Xin"));
            ht.Add(int.Parse(string.Intern("-12300")), string.Intern("Xing"));
            ht.Add(int.Parse(string.Intern("-12120")), string.Intern("Xiong"));
            ht.Add(int.Parse(string.Intern("-12099")), string.Intern("Xiu"));
            ht.Add(int.Parse(string.Intern("-12089")), string.Intern("Xu "));
            ht.Add(int.Parse(string.Intern("-12074")), string.Intern("Xuan"));
            ht.Add(int.Parse(string.Intern("-12067")), string.Intern("Xue"));
            ht.Add(int.Parse(string.Intern("-12058")), string.Intern("Xun"));
            ht.Add(int.Parse(string.Intern("-12039")), string.Intern("Ya "));
            ht.Add(int.Parse(string.Intern("-11867")), string.Intern("Yai"));
            ht.Add(int.Parse(string.Intern("-11861")), string.Intern("Yan"));
            ht.Add(int.Parse(string.Intern("-11847")), string.Intern("Yang"));
            ht.Add(int.Parse(string.Intern("-11831")), string.Intern("Yao"));
            ht.Add(int.Parse(string.Intern("-11798")), string.Intern("Ye "));
            ht.Add(int.Parse(string.Intern("-11781")), string.Intern("Yi "));
            ht.Add(int.Parse(string.Intern("-11604")), string.Intern("Yin"));
            ht.Add(int.Parse(string.Intern("-11589")), string.Intern("Ying"));
            ht.Add(int.Parse(string.Intern("-11536")), string.Intern("Yo "));
            ht.Add(int.Parse(string.Intern("-11358")), string.Intern("Yong"));
            ht.Add(int.Parse(string.Intern("-11340")), string.Intern("You"));
            ht.Add(int.Parse(string.Intern("-11339")), string.Intern("Yu "));
            ht.Add(int.Parse(string.Intern("-11324")), string.Intern("Yuan"));
            ht.Add(int.Parse(string.Intern("-11303")), string.Intern("Yue"));
            ht.Add(int.Parse(string.Intern("-11097")), string.Intern("Yun"));
            ht.Add(int.Parse(string.Intern("-11077")), string.Intern("Za "));
            ht.Add(int.Parse(string.Intern("-11067")), string.Intern("Zai"));
            ht.Add(int.Parse(string.Intern("-11055")), string.Intern("Zan"));
            ht.Add(int.Parse(string.Intern("-11052")), string.Intern("Zang"));
            ht.Add(int.Parse(string.Intern("-11045")), string.Intern("Zao"));
            ht.Add(int.Parse(string.Intern("-11041")), string.Intern("Ze "));
            ht.Add(int.Parse(string.Intern("-11038")), string.Intern("Zei"));
            ht.Add(int.Parse(string.Intern("-11024")), string.Intern("Zen"));
            ht.Add(int.Parse(string.Intern("-11020")), string.Intern("Zeng"));
            ht.Add(int.Parse(string.Intern("-11019")), string.Intern("Zha"));
            ht.Add(int.Parse(string.Intern("-11018")), string.Intern("Zhai"));
            ht.Add(int.Parse(string.Intern("-11014")), string.Intern("Zhan"));
            ht.Add(int.Parse(string.Intern("-10838")), string.Intern("Zhang"));
            ht.Add(int.Parse(string.Intern("-10832")), string.Intern("Zhao"));
            ht.Add(int.Parse(string.Intern("-10815")), string.Intern("Zhe "));
            ht.Add(int.Parse(string.Intern("-10800")), string.Intern("Zhen"));
            ht.Add(int.Parse(string.Intern("-10790")), string.Intern("Zheng"));
            ht.Add(int.Parse(string.Intern("-10780")), string.Intern("Zhi "));
            ht.Add(int.Parse(string.Intern("-10764")), string.Intern("Zhong"));
            ht.Add(int.Parse(string.Intern("-10587")), string.Intern("Zhou"));
            ht.Add(int.Parse(string.Intern("-10544")), string.Intern("Zhu "));
            ht.Add(int.Parse(string.Intern("-10533")), string.Intern("Zhua"));
            ht.Add(int.Parse(string.Intern("-10519")), string.Intern("Zhuai"));
            ht.Add(int.Parse(string.Intern("-10331")), string.Intern("Zhuan"));
            ht.Add(int.Parse(string.Intern("-10329")), string.Intern("Zhuang"));
            ht.Add(int.Parse(string.Intern("-10328")), string.Intern("Zhui"));
            ht.Add(int.Parse(string.Intern("-10322")), string.Intern("Zhun"));
            ht.Add(int.Parse(string.Intern("-10315")), string.Intern("Zhuo"));
            ht.Add(int.Parse(string.Intern("-10309")), string.Intern("Zi "));
            ht.Add(int.Parse(string.Intern("-10307")), string.Intern("Zong"));
            ht.Add(int.Parse(string.Intern("-10296")), string.Intern("Zou"));
            ht.Add(int.Parse(string.Intern("-10281")), string.Intern("Zu "));
            ht.Add(int.Parse(string.Intern("-10274")), string.Intern("Zuan"));
            ht.Add(int.Parse(string.Intern("-10270")), string.Intern("Zui"));
            ht.Add(int.Parse(string.Intern("-10262")), string.Intern("Zun"));
            ht.Add(int.Parse(string.Intern("-10260")), string.Intern("Zuo"));
            // Here the keys break from alphabetical order, but lookups go by key value, so only
            // the numeric order of the keys matters.
            ht.Add(int.Parse(string.Intern("-10256")), string.Intern("Zha"));
            ht.Add(int.Parse(string.Intern("-10254")), string.Intern("Zhi"));
            ht.Add(int.Parse(string.Intern("-10247")), string.Intern("Zhu"));
            return ht;
        }

        #region 和页面相关的函数

        /// <summary>
        /// 获取当前页面客户端的IP
        /// </summary>
        /// <returns>字符形式的IP</returns>
        public static string IP(System.Web.UI.Page p)
        {
            // The X-Forwarded-For header takes priority over REMOTE_ADDR, and its whole value is
            // returned as is, so it can hold several comma-separated addresses. A Page whose
            // Request is not yet available makes this throw.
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
            // Exactly one trailing character is removed whatever it is, so "a," gives "a" and a
            // one-character string gives "".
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
                    // The first five entries are punctuation and are used directly as regex
                    // patterns. They only match literally because none of them contains a regex
                    // metacharacter, so a new non-letter entry must be escaped.
                    string[] word = "'|;|,|--|==|and|or|exec|execute|insert|update|select|delete|drop|script".Split('|');
                    // Keywords are wrapped in \b, so only whole words are removed, ignoring case.
                    // "or" is removed from "a or b" but not from "order". "exec" does not match
                    // inside "execute", which the later "execute" entry removes. The entries are
                    // applied in list order, each working on the previous result.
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
                // Any exception during filtering turns the result into "" instead of passing the
                // error to the caller.
                ReturnValue = "";
            }
            return ReturnValue;
        }

        /// <summary>
        /// Masks each listed word with asterisks of the same length. The '|'-separated words are
        /// replaced one after another with exact, case-sensitive matches: str "bad day" with words
        /// "bad|ugly" gives "*** day". An empty entry, such as from a trailing '|', makes
        /// string.Replace throw ArgumentException.
        /// </summary>
        public static string BadChar(string str, string words)
        {
            if (ValidateHelper.IsBlank(str))
                return "";
            if (!ValidateHelper.IsBlank(words))
            {
                // Words are applied in the order given, so a later word can match text that an
                // earlier one has already masked with asterisks.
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
            // Reads the named query-string value and returns it after BadChar has filtered it.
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
            // Same as GetStr but reads the posted form collection, so the value is filtered by
            // BadChar before being returned.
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
            // The query-string value is converted by ToNum, which returns 0 for text it rejects.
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
            // The posted form value is converted by ToNum, so non-numeric input becomes 0.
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
            // Whatever ValidateHelper.IsNumeric rejects becomes 0, so a missing or invalid value
            // cannot be told apart from a real "0".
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
            // The script is registered under the page type and an empty key. ASP.NET keeps only
            // the first startup script for a given type and key, so a second call on the same page
            // has no effect. The try/catch in the script hides errors when no element has that id.
            page.ClientScript.RegisterStartupScript(page.GetType(), "", "<script> try{ document.getElementById('" + str_Ctl_Name + "').select(); document.getElementById('" + str_Ctl_Name + "').focus(); }catch(e){}; </script>");
        }

        /// <summary>
        /// 去除HTML标记  --- Ex.可用来制作新闻内容的摘要
        /// </summary>
        /// <param name="strHtml">需要操作的字符串</param>
        public static string NoHTML(string strHtml)
        {
            // Each pattern is replaced by the string at the same index in strReplace, so the two
            // arrays must be kept aligned when an entry is added or moved. Named and numbered
            // forms of common entities are decoded before the general &#digits; pattern, which
            // would otherwise delete them.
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

            // The patterns run in array order, each on the previous output. Script blocks are cut
            // before the general tag pattern, so their text is removed along with them.
            for (int i = 0; i < aryReg.Length; i++)
            {
                Regex regex = new Regex(aryReg[i], RegexOptions.IgnoreCase);
                strOutput = regex.Replace(strOutput, strReplace[i]);
            }

            // The decoded text is HTML-encoded again, so "&lt;b&gt;" is decoded to "<b>" and then
            // encoded back to "&lt;b&gt;", which keeps it from becoming markup.
            // HttpContext.Current is null outside a request, so calling this there throws
            // NullReferenceException.
            strOutput = System.Web.HttpContext.Current.Server.HtmlEncode(strOutput).Trim();

            return strOutput;
        }
        /// <summary>
        /// 清除不可显示字符
        /// </summary>
        public static string DeleteUnVisibleChar(string sourceString)
        {
            // 131 is only the builder's starting capacity; longer strings grow it as needed. A
            // null sourceString throws on the Length access.
            StringBuilder sBuilder = new StringBuilder(131);
            for (int i = 0; i < sourceString.Length; i++)
            {
                int Unicode = sourceString[i];
                // Only code points 0 to 15 are dropped, which includes tab, line feed and carriage
                // return. Other control characters from 16 to 31 are kept.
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
            // The whole input is lowercased before searching, so the returned suffix is always
            // lowercase. A symbol that contains uppercase letters can no longer be found.
            strOriginal = strOriginal.ToLower();
            // For "Photo.JPG" with ".", LastIndexOf gives 5 and adding the symbol length gives 6,
            // so the result is "jpg". When the symbol is missing, -1 plus its length is used. For
            // a one-character symbol that is 0 and returns the whole string; for a two-character
            // symbol it is 1 and drops the first character.
            int intLocation = strOriginal.LastIndexOf(strSymbol) + strSymbol.Length;//获取最后一个指定符号的位置，并且获取该位置后面的字符串
            // Substring from the position just past the symbol returns everything after its last
            // occurrence, or "" if the symbol ends the string.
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
            // The current time is formatted with the caller's pattern, then colons, dashes and
            // spaces are stripped. A format like "yyyy-MM-dd HH:mm:ss" leaves 14 digits, followed
            // by Count digits from GetRandom.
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
            // The bound is "1" followed by Count-2 zeros, that is 10 to the power Count-2. Count 4
            // builds "100".
            string sRandom = "1";
            int iRan, k;
            // A Count of 2 or less skips this loop, leaving the bound at 1. Next(1) then always
            // returns 0, so the result is "0" padded with zeros.
            for (int i = 0; i < Count - 2; i++)
            {
                sRandom += "0";
            }
            Random ran = new Random();
            // int.Parse throws OverflowException once Count reaches 12, because 10 to the power 10
            // exceeds int.MaxValue. A new time-seeded Random per call can repeat values when calls
            // come quickly.
            iRan = ran.Next(int.Parse(sRandom));
            sRandom = iRan.ToString();
            // The drawn number has at most Count-2 digits and is padded on the right, not the
            // left. With Count 4 a draw of 7 becomes "7000", so results with Count 2 or more end
            // in at least two zeros.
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
            // Stays "" when the request fails with a WebException, so callers receive an empty
            // page instead of an exception.
            string htmlResult = "";
            // 设置URL和相关选项
            HttpWebRequest loHttp = (HttpWebRequest)HttpWebRequest.Create(Url);
            // KeepAlive false asks for the connection to be closed after this single response.
            loHttp.KeepAlive = false;
            // 发送请求并获取相应回应数据
            try
            {
                // Only WebException is caught. An unknown charset name makes Encoding.GetEncoding
                // throw an exception that reaches the caller, and so does a malformed Url in
                // HttpWebRequest.Create above.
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
                // The failure, with the URL and exception text, is handed to JsHelper.Alert, and
                // execution falls through to return the empty result.
                JsHelper.Alert("抓取网页有误!" + Url + "  所抛错误如下:" + e.ToString());
            }
            return htmlResult;
        }

        /// <summary>
        /// 有效的图片地址
        /// </summary>
        public static string chkImgUrl(string txt, string DomainUrla, string DomainUrlb)
        {
            // Captures the src value of each img tag, quoted or not, in the picurl group, ignoring
            // case.
            Regex regex = new Regex("<img.*?[^\\s]*\\ssrc\\s*=\\s*[\"|\']?(?<picurl>[^\\\"\'\\'\r\n( )]+)[\"|\']?\\s*[^>]*(>)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            Match m = regex.Match(txt);
            // The matches come from the original text, so rewriting txt inside the loop does not
            // shift or stop the iteration.
            while (m.Success) //循环匹配项
            {
                string picUrl = m.Groups["picurl"].ToString();
                // The whole tag text is replaced everywhere it occurs in txt, with every
                // occurrence of the URL inside it rewritten by chkurl. The same text in an alt
                // attribute would change too.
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
                // DomainUrlb is expected to end without a slash, because the path already begins
                // with one.
                txt = DomainUrlb + txt;
                return txt;
            }
            else
            {
                // A slash is always inserted, so a DomainUrla that already ends in "/" yields a
                // double slash.
                txt = DomainUrla + "/" + txt;
                return txt;
            }
        }

        /// <summary>
        /// 取得图片的src地址列表
        /// </summary>
        public static ArrayList GetPhotoList(string txt)
        {
            // Blank input returns this empty list instead of null.
            ArrayList list = new ArrayList();
            if (!ValidateHelper.IsBlank(txt))
            {
                // Only double-quoted src values match here, unlike the pattern in chkImgUrl.
                // Single-quoted and unquoted sources are not collected.
                Regex regex = new Regex("<img.+?src=\"(?<picurl>[^\"]*)\"", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                Match m = regex.Match(txt);
                while (m.Success) //循环匹配项
                {
                    string picUrl;
                    picUrl = m.Groups["picurl"].ToString();
                    // Empty sources are skipped. Repeated URLs are all added, in document order.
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
            // The allowed list is lowercased and split on commas without trimming, so "jpg, png"
            // holds " png" with a leading space, which never equals "png".
            strExtName = strExtName.ToLower();//文件上传隔着用英文逗号如：aaa,bbb,ccc
            string[] words = strExtName.Split(',');
            for (int i = 0; i <= words.Length - 1; i++)
            {
                // The check value is lowercased too, so the comparison ignores case but otherwise
                // needs an exact match.
                if (strExtNameCheck.ToLower() == words[i]) return true;
            }
            // A check value of "*" passes even if the list is empty. A null check value throws
            // earlier, in the ToLower call above.
            if (strExtNameCheck == "*") return true;
            return false;
        }

        /// <summary>
        /// 获取当前延时器中的值
        /// </summary>
        public static string GetSession(string paraName, bool IsEncode)
        {
            // Falls back to "" when the session key, the session or the current context is
            // missing.
            string rev = "";
            try
            {
                // IsEncode chooses whether the stored value is passed through
                // EncryptHelper.Decrypt before it is returned.
                if (IsEncode == true) //需要解密
                {
                    // A missing key gives null, and the ToString call on it throws the
                    // NullReferenceException caught below. Other exceptions from Decrypt reach the
                    // caller.
                    rev = EncryptHelper.Decrypt(HttpContext.Current.Session[paraName].ToString());
                }
                else  //不需要解密
                {
                    rev = HttpContext.Current.Session[paraName].ToString();
                }
            }
            catch (NullReferenceException e)
            {
                // Only NullReferenceException is turned into an empty result.
                rev = "";
            }
            return rev;
        }

        /// <summary>
        /// 获取页面提交的参数的值
        /// </summary>
        public static string GetParaValue(string paraName, bool IsEncode)
        {
            // The HttpRequest indexer searches the query string, form, cookies and server
            // variables for the name.
            string rev = "";
            try
            {
                if (IsEncode == true) //需要解密
                {
                    // The raw value, possibly null, goes straight to EncryptHelper.Decrypt, and
                    // the result depends on how Decrypt handles it.
                    rev = EncryptHelper.Decrypt(HttpContext.Current.Request[paraName]);
                }
                else  //不需要解密
                {
                    // A missing parameter makes the indexer return null without throwing, so this
                    // path can return null, not "".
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
            // Returns "" when no cookie with this name came in.
            string rev = "";
            // There is no try block here, so a null HttpContext.Current throws instead of
            // returning "".
            if (HttpContext.Current.Request.Cookies[paraName] != null)
            {
                if (IsEncode)
                {
                    // IsEncode sends the cookie value through EncryptHelper.Decrypt. Otherwise the
                    // raw value is returned.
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
