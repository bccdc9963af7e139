/*
 * One customer tile that can filter itself by Hangul initial consonants. searchWord reduces the
 * name in lbCompanyName to the initial consonant of each precomposed syllable. The tile stays
 * Visible only if that string contains the search word. IsHangul decides which characters are
 * converted, and GetChosung maps the computed index to a consonant.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using RENVILIO.ENTITIES;


namespace RENVILIO.POJANG
{
    public partial class DXPojang_Popup_CompanyList : UserControl
    {
        char[] chr = new char[] { 'ㄱ', 'ㄲ', 'ㄴ', 'ㄷ', 'ㄸ', 'ㄹ', 'ㅁ', 'ㅂ', 'ㅃ', 'ㅅ', 'ㅆ', 'ㅇ', 'ㅈ', 'ㅉ', 'ㅊ', 'ㅋ', 'ㅌ', 'ㅍ', 'ㅎ' }; 

        public DXPojang_Popup_CompanyList()
        {
            InitializeComponent();

            btnCompany.MouseEnter += (s, e) => { (s as Border).Background = new SolidColorBrush(Color.FromRgb(165, 215, 222)); };
            btnCompany.MouseLeave += (s, e) => { (s as Border).Background = new SolidColorBrush(Color.FromRgb(200, 241, 247)); };
        }

        /// <summary>
        /// An empty word changes nothing, since the caller resets visibility for that case. ss
        /// holds only initial consonants, so a word with full syllables or Latin letters never
        /// matches.
        /// </summary>
        public void searchWord(string word)
        {
            try
            {
                if (word.Length > 0)
                {
                    string s = lbCompanyName.Content.ToString();
                    string ss = string.Empty;

                    for (int i = 0; i < s.Length; i++)
                    {
                        char ch = s[i];
                        if (IsHangul(ch))
                        {
                            // Precomposed syllables come in blocks of 21 vowels × 28 finals = 588
                            // per initial, so the offset from U+AC00 divided by 588 gives the
                            // initial index. For example 나 is 0xB098, offset 1176, and 1176 / 588
                            // = 2, which is ㄴ. For compatibility jamo the offset is negative: ㄱ at
                            // 0x3131 gives -31439 / 588 = -53, so GetChosung returns an empty
                            // string and the jamo adds nothing.
                            int uniValue = (ch - 0xAC00);
                            int chosungIndex = uniValue / (21 * 28);
                            ss += GetChosung(chosungIndex);
                        }
                    }

                    // This is an ordered substring test: the word ㄱㄴ matches ss ㄱㄴㄷ, but ㄴㄱ does
                    // not.
                    if (ss.Contains(word))
                        this.Visibility = Visibility.Visible;
                    else
                        this.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                DevExpress.Xpf.Core.DXMessageBox.Show("ERROR: "+ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public bool IsHangul(char c)
        {
            // Accepts precomposed syllables U+AC00–U+D7A3 and the compatibility jamo block
            // U+3131–U+318E.
            return (('\uAC00' <= c && c <= '\uD7A3') ||   // 가 ~ 힣
                ('\u3131' <= c && c <= '\u318E'));     // 호환용 자모
        }

        /// <summary>
        /// Maps 0–18 to the 19 initial consonants in Unicode order, and any other index, including
        /// a negative one, yields an empty string.
        /// </summary>
        public string GetChosung(int n)
        {
            switch ( n)
            {
                case 0:
                    return "ㄱ";
                case 1:
                    return "ㄲ";
                case 2:
                    return "ㄴ";
                case 3:
                    return "ㄷ";
                case 4:
                    return "ㄸ";
                case 5:
                    return "ㄹ";
                case 6:
                    return "ㅁ";
                case 7:
                    return "ㅂ";
                case 8:
                    return "ㅃ";
                case 9:
                    return "ㅅ";
                case 10:
                    return "ㅆ";
                case 11:
                    return "ㅇ";
                case 12:
                    return "ㅈ";
                case 13:
                    return "ㅉ";
                case 14:
                    return "ㅊ";
                case 15:
                    return "ㅋ";
                case 16:
                    return "ㅌ";
                case 17:
                    return "ㅍ";
                case 18:
                    return "ㅎ";
            }
            return "";
        }
    }
}
