/*
 * Provides static helpers for a Unity scene: one maps a world point onto a Canvas measured from
 * its pivot, and two turn large double amounts into short text such as "2.34 M". Both formatters
 * share the static suffix list gAnnotationArray. Each fills the list on first use if it is empty,
 * then picks a suffix by how many times the value was divided by 1000. A second list of long names
 * is filled only when insertCompleteAnnotation is called. Start is empty, so all use goes through
 * the static members.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VALVONIXGameUtil : MonoBehaviour {
    /// <summary>
    /// Static, so it is shared by every caller and every instance. It holds 101 suffixes, where
    /// entry i names the group 1000^(i+2): index 0 is millions and index 1 is billions. Because it
    /// is filled lazily, code that reads it directly before either convert method has run sees an
    /// empty list.
    /// </summary>
    public static List<string> gAnnotationArray = new List<string>();
    /// <summary>
    /// Holds the 101 long names in the same index order as gAnnotationArray, so index 0 is
    /// "Million". Unlike the short list, nothing here fills it lazily, so it stays empty until
    /// insertCompleteAnnotation runs.
    /// </summary>
    public static List<string> gAnnotationCompleteArray = new List<string>();

    void Start() { }

    /// <summary>
    /// 월드 좌표를 Canvas에서의 UI 좌표로 변환
    /// </summary>
    public static Vector2 WorldToCanvasPosition(RectTransform canvas, Camera camera, Vector3 position) {
        // WorldToViewportPoint gives 0..1 across the camera view. Assigning it to a Vector2 drops
        // the depth component, so a point behind the camera still yields x and y.
        Vector2 temp = camera.WorldToViewportPoint(position);

        // Canvas 사이즈에 따라 
        temp.x *= canvas.sizeDelta.x;
        temp.y *= canvas.sizeDelta.y;

        // Canvas pivot 이 중앙이 아니라서 Center 로 맞추기 
        temp.x -= canvas.sizeDelta.x * canvas.pivot.x;
        temp.y -= canvas.sizeDelta.y * canvas.pivot.y;
        // Worked example: a 1080x1920 canvas with pivot (0.5, 0.5) and viewport point (0.25, 0.5)
        // scales to (270, 960), then subtracts (540, 960) to give (-270, 0). The result is in
        // canvas units relative to the pivot.
        return temp;
    }

    /// <summary>
    /// Values of a million or more become truncated text plus a suffix. Smaller values, negatives
    /// and NaN go to the last branch and are formatted with the "0.#.#" pattern, without any
    /// suffix.
    /// </summary>
    public static string convertCash2Digit(double value) {
        // The lazy fill happens only when the list is empty, so repeated calls do not append the
        // suffixes again.
        if(gAnnotationArray.Count == 0)
            insertAnnotation();

        // Also catches positive infinity. Clamping to double.MaxValue (about 1.8e308) makes the
        // loop end after 102 divisions at about 179.8, which gives index 100, the last of the 101
        // suffixes. Any finite value needs at most those 102 divisions, so the index never passes
        // the end of the list.
        if(value >= double.MaxValue) {
            value = double.MaxValue;
            int digitCount = 0;

            while(value >= 1000d) {
                ++digitCount;
                value /= 1000d;
            }

            return String.Format("{0} {1}", string.Format("{0:0.#.#}", value), gAnnotationArray[digitCount - 2]);
        }
        else if(value >= 1000000) {
            // From here on, value ends in the range [1, 1000) and digitCount is the number of
            // divisions. For example, 2,345,678 gives 2.345678 with digitCount 2, and exactly
            // 1,000,000 gives 1 with digitCount 2.
            string convert = string.Empty;
            int digitCount = 0;

            while(value >= 1000d) {
                ++digitCount;
                value /= 1000d;
            }

            // The digits are cut from the string rather than rounded, so 2.349 shows as "2.34". A
            // value in [1, 1000) never prints with an exponent, so ToString gives plain digits
            // here.
            int dotIndex = value.ToString().IndexOf(".");

            if(dotIndex >= 0) {

                // A length of 3 with a dot can only be one digit, the dot and one decimal, such as
                // "1.5". Substring(0, dotIndex + 2) then keeps the whole string.
                if(value.ToString().Length == 3)
                    convert = value.ToString().Substring(0, dotIndex + 2);
                else {
                    // Counts the digits after the dot: ".345678" has length 7, so the count is 6.
                    // With one decimal ("12.5") it keeps one place; otherwise it keeps two
                    // ("2.345678" becomes "2.34").
                    int dotLastLength = value.ToString().Substring(dotIndex, value.ToString().Length - dotIndex).Length - 1;

                    if(dotLastLength <= 1)
                        convert = value.ToString().Substring(0, dotIndex + 2);
                    else
                        convert = value.ToString().Substring(0, dotIndex + 3);

                    // Drops a zero fraction left by truncation. For example, "3.004" is cut to
                    // "3.00" and becomes "3", while "3.05" is kept as it is.
                    if(convert.Contains(".00")) {
                        dotIndex = value.ToString().IndexOf(".");
                        convert = convert.Substring(0, dotIndex);
                    }
                }
            }
            else
                convert = value.ToString();

            // The index is digitCount - 2 because the list starts at millions. Two divisions by
            // 1000 map to index 0, "M".
            return String.Format("{0} {1}", convert, gAnnotationArray[digitCount - 2]);
        }
        else
            return String.Format("{0:0.#.#}", value);
    }

    /// <summary>
    /// Works exactly like convertCash2Digit except below a million, where "{0:0}" rounds to a whole
    /// number: 1234.6 becomes "1235". Negative values and NaN also take that last branch.
    /// </summary>
    public static string convertCash(double value) {
        if(gAnnotationArray.Count == 0)
            insertAnnotation();

        // Same saturation path as above: infinity and double.MaxValue both reach index 100.
        if(value >= double.MaxValue) {
            value = double.MaxValue;
            int digitCount = 0;

            while(value >= 1000d) {
                ++digitCount;
                value /= 1000d;
            }

            return String.Format("{0} {1}", string.Format("{0:0.#.#}", value), gAnnotationArray[digitCount - 2]);
        }
        else if(value >= 1000000) {
            string convert = string.Empty;
            int digitCount = 0;

            while(value >= 1000d) {
                ++digitCount;
                value /= 1000d;
            }

            int dotIndex = value.ToString().IndexOf(".");

            if(dotIndex >= 0) {

                if(value.ToString().Length == 3)
                    convert = value.ToString().Substring(0, dotIndex + 2);
                else {
                    int dotLastLength = value.ToString().Substring(dotIndex, value.ToString().Length - dotIndex).Length - 1;

                    if(dotLastLength <= 1)
                        convert = value.ToString().Substring(0, dotIndex + 2);
                    else
                        convert = value.ToString().Substring(0, dotIndex + 3);

                    if(convert.Contains(".00")) {
                        dotIndex = value.ToString().IndexOf(".");
                        convert = convert.Substring(0, dotIndex);
                    }
                }
            }
            else
                convert = value.ToString();

            return String.Format("{0} {1}", convert, gAnnotationArray[digitCount - 2]);
        }
        else
            return String.Format("{0:0}", value);
    }

    /// <summary>
    /// Appends without clearing first, so a second call duplicates all 101 entries. The convert
    /// methods avoid this by calling it only when Count is 0.
    /// </summary>
    public static void insertAnnotation() {
        // The order defines the mapping: position i is the suffix for 1000^(i+2). Inserting,
        // removing or reordering entries shifts every larger suffix.
        gAnnotationArray.Add("M");
        gAnnotationArray.Add("B");
        gAnnotationArray.Add("T");
        gAnnotationArray.Add("QA");
        gAnnotationArray.Add("QI");
        gAnnotationArray.Add("SX");
        gAnnotationArray.Add("SP");
        gAnnotationArray.Add("OC");
        gAnnotationArray.Add("NO");
        gAnnotationArray.Add("DC");
        gAnnotationArray.Add("UD");
        gAnnotationArray.Add("DD");
        gAnnotationArray.Add("TD");
        gAnnotationArray.Add("QAD");
        gAnnotationArray.Add("QID");
        gAnnotationArray.Add("SXD");
        gAnnotationArray.Add("SPD");
        gAnnotationArray.Add("OCD");
        gAnnotationArray.Add("NOD");
        gAnnotationArray.Add("VG");
        gAnnotationArray.Add("UVG");
        gAnnotationArray.Add("DVG");
        gAnnotationArray.Add("TVG");
        gAnnotationArray.Add("QAVG");
        gAnnotationArray.Add("QIVG");
        gAnnotationArray.Add("SXVG");
        gAnnotationArray.Add("SPVG");
        gAnnotationArray.Add("OCVG");
        gAnnotationArray.Add("NOVG");
        gAnnotationArray.Add("TG");
        gAnnotationArray.Add("UTG");
        gAnnotationArray.Add("DTG");
        gAnnotationArray.Add("TTG");
        gAnnotationArray.Add("QATG");
        gAnnotationArray.Add("QITG");
        gAnnotationArray.Add("SXTG");
        gAnnotationArray.Add("SPTG");
        gAnnotationArray.Add("OCTG");
        gAnnotationArray.Add("NOTG");
        gAnnotationArray.Add("QAG");
        gAnnotationArray.Add("UQAG");
        gAnnotationArray.Add("DQAG");
        gAnnotationArray.Add("TQAG");
        gAnnotationArray.Add("QAQAG");
        gAnnotationArray.Add("QIQAG");
        gAnnotationArray.Add("SXQAG");
        gAnnotationArray.Add("SPQAG");
        gAnnotationArray.Add("OCQAG");
        gAnnotationArray.Add("NOQAG");
        gAnnotationArray.Add("QIG");
        gAnnotationArray.Add("UQIG");
        gAnnotationArray.Add("DQIG");
        gAnnotationArray.Add("TQIG");
        gAnnotationArray.Add("QAQIG");
        gAnnotationArray.Add("QIQIG");
        gAnnotationArray.Add("SXQIG");
        gAnnotationArray.Add("SPQIG");
        gAnnotationArray.Add("OCQIG");
        gAnnotationArray.Add("NOQIG");
        gAnnotationArray.Add("SXG");
        gAnnotationArray.Add("USXG");
        gAnnotationArray.Add("DSXG");
        gAnnotationArray.Add("TSXG");
        gAnnotationArray.Add("QASXG");
        gAnnotationArray.Add("QISXG");
        gAnnotationArray.Add("SXSXG");
        gAnnotationArray.Add("SPSXG");
        gAnnotationArray.Add("OCSXG");
        gAnnotationArray.Add("NOSXG");
        gAnnotationArray.Add("SPG");
        gAnnotationArray.Add("USPG");
        gAnnotationArray.Add("DSPG");
        gAnnotationArray.Add("TSPG");
        gAnnotationArray.Add("QASPG");
        gAnnotationArray.Add("QISPG");
        gAnnotationArray.Add("SXSPG");
        gAnnotationArray.Add("SPSPG");
        gAnnotationArray.Add("OCSPG");
        gAnnotationArray.Add("NOSPG");
        gAnnotationArray.Add("OCG");
        gAnnotationArray.Add("UOCG");
        gAnnotationArray.Add("DOCG");
        gAnnotationArray.Add("TOCG");
        gAnnotationArray.Add("QAOCG");
        gAnnotationArray.Add("QIOCG");
        gAnnotationArray.Add("SXOCG");
        gAnnotationArray.Add("SPOCG");
        gAnnotationArray.Add("OCOCG");
        gAnnotationArray.Add("NOOCG");
        gAnnotationArray.Add("NOG");
        gAnnotationArray.Add("UNOG");
        gAnnotationArray.Add("DNOG");
        gAnnotationArray.Add("TNOG");
        gAnnotationArray.Add("QANOG");
        gAnnotationArray.Add("QINOG");
        gAnnotationArray.Add("SXNOG");
        gAnnotationArray.Add("SPNOG");
        gAnnotationArray.Add("OCNOG");
        gAnnotationArray.Add("NONOG");
        gAnnotationArray.Add("C");
        gAnnotationArray.Add("UC");
    }

    /// <summary>
    /// Has no empty-list guard, unlike the short list's callers, so every call appends another 101
    /// names.
    /// </summary>
    public static void insertCompleteAnnotation() {
        gAnnotationCompleteArray.Add("Million");
        gAnnotationCompleteArray.Add("Billion");
        gAnnotationCompleteArray.Add("Trillion");
        gAnnotationCompleteArray.Add("Quadrillion");
        gAnnotationCompleteArray.Add("Quintillion");
        gAnnotationCompleteArray.Add("Sextillion");
        gAnnotationCompleteArray.Add("Septillion");
        gAnnotationCompleteArray.Add("Octillion");
        gAnnotationCompleteArray.Add("Nonillion");
        gAnnotationCompleteArray.Add("Decillion");
        gAnnotationCompleteArray.Add("Undecillion");
        gAnnotationCompleteArray.Add("Duodecillion");
        gAnnotationCompleteArray.Add("Tredecillion");
        gAnnotationCompleteArray.Add("Quattuordecillion");
        gAnnotationCompleteArray.Add("Quindecillion");
        gAnnotationCompleteArray.Add("Sexdecillion");
        gAnnotationCompleteArray.Add("Septendecillion");
        gAnnotationCompleteArray.Add("Octodecillion");
        gAnnotationCompleteArray.Add("Novemdecillion");
        gAnnotationCompleteArray.Add("Vigintillion");
        gAnnotationCompleteArray.Add("Unvigintillion");
        gAnnotationCompleteArray.Add("Duovigintillion");
        gAnnotationCompleteArray.Add("Trevigintillion");
        gAnnotationCompleteArray.Add("Quattuorvigintillion");
        gAnnotationCompleteArray.Add("Quinvigintillion");
        gAnnotationCompleteArray.Add("Sexvigintillion");
        gAnnotationCompleteArray.Add("Septenvigintillion");
        gAnnotationCompleteArray.Add("Octovigintillion");
        gAnnotationCompleteArray.Add("Novemvigintillion");
        gAnnotationCompleteArray.Add("Trigintillion");
        gAnnotationCompleteArray.Add("Untrigintillion");
        gAnnotationCompleteArray.Add("Duotrigintillion");
        gAnnotationCompleteArray.Add("Trestrigintillion");
        gAnnotationCompleteArray.Add("Quattuortrigintillion");
        gAnnotationCompleteArray.Add("Quinquatrigintillion");
        gAnnotationCompleteArray.Add("Sextrigintillion");
        gAnnotationCompleteArray.Add("Septentrigintillion");
        gAnnotationCompleteArray.Add("Octotrigintillion");
        gAnnotationCompleteArray.Add("Noventrigintillion");
        gAnnotationCompleteArray.Add("Quadragintillion");
        gAnnotationCompleteArray.Add("Unquadragintillion");
        gAnnotationCompleteArray.Add("Duoquadragintillion");
        gAnnotationCompleteArray.Add("Tresquadragintillion");
        gAnnotationCompleteArray.Add("Quattuorquadragintillion");
        gAnnotationCompleteArray.Add("Quinquaquadragintillion");
        gAnnotationCompleteArray.Add("Sexquadragintillion");
        gAnnotationCompleteArray.Add("Septenquadragintillion");
        gAnnotationCompleteArray.Add("Octoquadragintillion");
        gAnnotationCompleteArray.Add("Novemquadragintillion");
        gAnnotationCompleteArray.Add("Quinquagintillion");
        gAnnotationCompleteArray.Add("Unquinquagintillion");
        gAnnotationCompleteArray.Add("Duoquinquagintillion");
        gAnnotationCompleteArray.Add("Trequinquagintillion");
        gAnnotationCompleteArray.Add("Quattuorquinquagintillion");
        gAnnotationCompleteArray.Add("Quinquinquagintillion");
        gAnnotationCompleteArray.Add("Sexquinquagintillion");
        gAnnotationCompleteArray.Add("Septenquinquagintillion");
        gAnnotationCompleteArray.Add("Octoquinquagintillion");
        gAnnotationCompleteArray.Add("Novemquinquagintillion");
        gAnnotationCompleteArray.Add("Sexagintillion");
        gAnnotationCompleteArray.Add("Unsexagintillion");
        gAnnotationCompleteArray.Add("Duosexagintillion");
        gAnnotationCompleteArray.Add("Tresexagintillion");
        gAnnotationCompleteArray.Add("Quattuorsexagintillion");
        gAnnotationCompleteArray.Add("Quinsexagintillion");
        gAnnotationCompleteArray.Add("Sexsexagintillion");
        gAnnotationCompleteArray.Add("Septensexagintillion");
        gAnnotationCompleteArray.Add("Octosexagintillion");
        gAnnotationCompleteArray.Add("Novemsexagintillion");
        gAnnotationCompleteArray.Add("Septuagintillion");
        gAnnotationCompleteArray.Add("Unseptuagintillion");
        gAnnotationCompleteArray.Add("Duoseptuagintillion");
        gAnnotationCompleteArray.Add("Treseptuagintillion");
        gAnnotationCompleteArray.Add("Quattuorseptuagintillion");
        gAnnotationCompleteArray.Add("Quinseptuagintillion");
        gAnnotationCompleteArray.Add("Sexseptuagintillion");
        gAnnotationCompleteArray.Add("Septenseptuagintillion");
        gAnnotationCompleteArray.Add("Octoseptuagintillion");
        gAnnotationCompleteArray.Add("Novemseptuagintillion");
        gAnnotationCompleteArray.Add("Octogintillion");
        gAnnotationCompleteArray.Add("Unoctogintillion");
        gAnnotationCompleteArray.Add("Duooctogintillion");
        gAnnotationCompleteArray.Add("Treoctogintillion");
        gAnnotationCompleteArray.Add("Quattuoroctogintillion");
        gAnnotationCompleteArray.Add("Quinoctogintillion");
        gAnnotationCompleteArray.Add("Sexoctogintillion");
        gAnnotationCompleteArray.Add("Septenoctogintillion");
        gAnnotationCompleteArray.Add("Octooctogintillion");
        gAnnotationCompleteArray.Add("Novemoctogintillion");
        gAnnotationCompleteArray.Add("Nonagintillion");
        gAnnotationCompleteArray.Add("Unnonagintillion");
        gAnnotationCompleteArray.Add("Duononagintillion");
        gAnnotationCompleteArray.Add("Trenonagintillion");
        gAnnotationCompleteArray.Add("Quattuornonagintillion");
        gAnnotationCompleteArray.Add("Quinnonagintillion");
        gAnnotationCompleteArray.Add("Sexnonagintillion");
        gAnnotationCompleteArray.Add("Septennonagintillion");
        gAnnotationCompleteArray.Add("Octononagintillion");
        gAnnotationCompleteArray.Add("Novemnonagintillion");
        gAnnotationCompleteArray.Add("Centillion");
        gAnnotationCompleteArray.Add("Uncentillion");
    }
}
