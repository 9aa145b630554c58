/*
 * Turns values from a decoded response dictionary, where lists arrive as List<object>, into byte,
 * ushort, uint, ulong, float, double and DateTime fields of response objects. It also parses the
 * common response header. Each of these types has a private core that runs TryParse on the value's
 * text. On failure, the core appends a "convert error" line naming the key to the StringBuilder
 * the caller passes through each call, so one buffer gathers the problems of a parse. Public
 * wrappers look the key up: a missing key gives the type's default for a single value and null for
 * an array. Array and jagged forms walk the list and hand each entry to the core with an indexed
 * name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
public partial class ServerResponseParseHelper {
    /// <summary>
    /// Parses item's text with the default integer style; TryParse sets the field to 0 on failure.
    /// For example, "255" gives 255, while "256", "-1" or "1.5" give 0 and add "convert error "
    /// plus stName. item must be non-null because ToString is called on it.
    /// </summary>
    private static void ParseByte_Core(object item, string stName, ref byte fieldByte, ref StringBuilder stringBuilder) {
        if (!byte.TryParse(item.ToString(), out fieldByte)) {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// A missing key gives 0 with no log line. The field alone cannot tell this apart from a real 0
    /// or a failed parse; only the log marks the failed case.
    /// </summary>
    public static void ParseByte(Dictionary<string, object> dictionary, string stName, ref byte fieldByte, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            ParseByte_Core(dictionary[stName], stName, ref fieldByte, ref stringBuilder);
        } else {
            fieldByte = default(byte);
        }
    }
    /// <summary>
    /// The value must be a List&lt;object&gt;, or the cast throws InvalidCastException. The array
    /// is sized to the list, cnt1 indexes both, and each failed entry logs its own index. For
    /// example, key "lv" with ["3","x"] gives {3,0} and logs "convert error lv[1]". A missing key
    /// gives null, an empty list a zero-length array.
    /// </summary>
    public static void ParseByteArray(Dictionary<string, object> dictionary, string stName, ref byte[] fieldByteArray, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            List<object> list = (List<object>)dictionary[stName];
            fieldByteArray = new byte[list.Count];
            int cnt1 = 0;
            foreach (object item in list) {
                ParseByte_Core(list[cnt1], stName + "[" + cnt1 + "]", ref (fieldByteArray[cnt1]), ref stringBuilder);
                cnt1++;
            }
        } else {
            fieldByteArray = null;
        }
    }
    /// <summary>
    /// Builds a jagged array. Each outer element must itself be a List&lt;object&gt;, since foreach
    /// casts to that type, and rows keep their own lengths, e.g. [[1,2],[3]] gives rows of 2 and 1.
    /// Errors name both indexes, as "convert error key[1][0]".
    /// </summary>
    public static void ParseByteMultiArray(Dictionary<string, object> dictionary, string stName, ref byte[][] fieldByteArray, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            List<object> list = (List<object>)dictionary[stName];
            fieldByteArray = new byte[list.Count][];
            int cnt1 = 0;
            foreach (List<object> item in list) {
                fieldByteArray[cnt1] = new byte[item.Count];
                int cnt2 = 0;
                foreach (object item2 in item) {
                    ParseByte_Core(item[cnt2], stName + "[" + cnt1 + "]" + "[" + cnt2 + "]", ref (fieldByteArray[cnt1][cnt2]), ref stringBuilder);
                    cnt2++;
                }
                cnt1++;
            }
        } else {
            fieldByteArray = null;
        }
    }

    /// <summary>
    /// Same rule as the byte core with the range 0 to 65535, so "65536" or "-1" become 0 and log.
    /// </summary>
    private static void ParseUshort_Core(object item, string stName, ref ushort fieldUshort, ref StringBuilder stringBuilder) {
        if (!ushort.TryParse(item.ToString(), out fieldUshort)) {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    public static void ParseUshort(Dictionary<string, object> dictionary, string stName, ref ushort fieldUshort, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            ParseUshort_Core(dictionary[stName], stName, ref fieldUshort, ref stringBuilder);
        } else {
            fieldUshort = default(ushort);
        }
    }
    /// <summary>
    /// Writes through ref into each slot of the new array, so entries that fail stay 0 while their
    /// neighbours keep their parsed values.
    /// </summary>
    public static void ParseUshortArray(Dictionary<string, object> dictionary, string stName, ref ushort[] fieldUshortArray, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            List<object> list = (List<object>)dictionary[stName];
            fieldUshortArray = new ushort[list.Count];
            int cnt1 = 0;
            foreach (object item in list) {
                ParseUshort_Core(list[cnt1], stName + "[" + cnt1 + "]", ref (fieldUshortArray[cnt1]), ref stringBuilder);
                cnt1++;
            }
        } else {
            fieldUshortArray = null;
        }
    }
    /// <summary>
    /// The field is replaced by the new outer array before the loop runs. If an outer entry is not
    /// a list, InvalidCastException is thrown midway and the caller's field is left partly filled.
    /// </summary>
    public static void ParseUshortMultiArray(Dictionary<string, object> dictionary, string stName, ref ushort[][] fieldUshortArray, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            List<object> list = (List<object>)dictionary[stName];
            fieldUshortArray = new ushort[list.Count][];
            int cnt1 = 0;
            foreach (List<object> item in list) {
                fieldUshortArray[cnt1] = new ushort[item.Count];
                int cnt2 = 0;
                foreach (object item2 in item) {
                    ParseUshort_Core(item[cnt2], stName + "[" + cnt1 + "]" + "[" + cnt2 + "]", ref (fieldUshortArray[cnt1][cnt2]), ref stringBuilder);
                    cnt2++;
                }
                cnt1++;
            }
        } else {
            fieldUshortArray = null;
        }
    }

    /// <summary>
    /// Accepts 0 to 4294967295. A minus sign on a nonzero value fails, so "-5" gives 0 and logs.
    /// </summary>
    private static void ParseUint_Core(object item, string stName, ref uint fieldUint, ref StringBuilder stringBuilder) {
        if (!uint.TryParse(item.ToString(), out fieldUint)) {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    public static void ParseUint(Dictionary<string, object> dictionary, string stName, ref uint fieldUint, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            ParseUint_Core(dictionary[stName], stName, ref fieldUint, ref stringBuilder);
        } else {
            fieldUint = default(uint);
        }
    }
    /// <summary>
    /// cnt1 rises once per foreach pass, so it stays equal to the position of the entry being read.
    /// </summary>
    public static void ParseUintArray(Dictionary<string, object> dictionary, string stName, ref uint[] fieldUintArray, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            List<object> list = (List<object>)dictionary[stName];
            fieldUintArray = new uint[list.Count];
            int cnt1 = 0;
            foreach (object item in list) {
                ParseUint_Core(list[cnt1], stName + "[" + cnt1 + "]", ref (fieldUintArray[cnt1]), ref stringBuilder);
                cnt1++;
            }
        } else {
            fieldUintArray = null;
        }
    }
    /// <summary>
    /// An empty outer list gives a zero-length outer array, and an empty inner list gives a
    /// zero-length row.
    /// </summary>
    public static void ParseUintMultiArray(Dictionary<string, object> dictionary, string stName, ref uint[][] fieldUintArray, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            List<object> list = (List<object>)dictionary[stName];
            fieldUintArray = new uint[list.Count][];
            int cnt1 = 0;
            foreach (List<object> item in list) {
                fieldUintArray[cnt1] = new uint[item.Count];
                int cnt2 = 0;
                foreach (object item2 in item) {
                    ParseUint_Core(item[cnt2], stName + "[" + cnt1 + "]" + "[" + cnt2 + "]", ref (fieldUintArray[cnt1][cnt2]), ref stringBuilder);
                    cnt2++;
                }
                cnt1++;
            }
        } else {
            fieldUintArray = null;
        }
    }

    /// <summary>
    /// Covers 0 to 18446744073709551615; text beyond that, such as "18446744073709551616", fails
    /// and gives 0.
    /// </summary>
    private static void ParseUlong_Core(object item, string stName, ref ulong fieldUlong, ref StringBuilder stringBuilder) {
        if (!ulong.TryParse(item.ToString(), out fieldUlong)) {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Like the other single-value wrappers, it writes the field on both paths, so an earlier value
    /// in the field never survives the call.
    /// </summary>
    public static void ParseUlong(Dictionary<string, object> dictionary, string stName, ref ulong fieldUlong, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            ParseUlong_Core(dictionary[stName], stName, ref fieldUlong, ref stringBuilder);
        } else {
            fieldUlong = default(ulong);
        }
    }
    public static void ParseUlongArray(Dictionary<string, object> dictionary, string stName, ref ulong[] fieldUlongArray, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            List<object> list = (List<object>)dictionary[stName];
            fieldUlongArray = new ulong[list.Count];
            int cnt1 = 0;
            foreach (object item in list) {
                ParseUlong_Core(list[cnt1], stName + "[" + cnt1 + "]", ref (fieldUlongArray[cnt1]), ref stringBuilder);
                cnt1++;
            }
        } else {
            fieldUlongArray = null;
        }
    }
    /// <summary>
    /// Log names carry both indexes, so a bad entry at row 2, column 0 of "ids" logs "convert error
    /// ids[2][0]".
    /// </summary>
    public static void ParseUlongMultiArray(Dictionary<string, object> dictionary, string stName, ref ulong[][] fieldUlongArray, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            List<object> list = (List<object>)dictionary[stName];
            fieldUlongArray = new ulong[list.Count][];
            int cnt1 = 0;
            foreach (List<object> item in list) {
                fieldUlongArray[cnt1] = new ulong[item.Count];
                int cnt2 = 0;
                foreach (object item2 in item) {
                    ParseUlong_Core(item[cnt2], stName + "[" + cnt1 + "]" + "[" + cnt2 + "]", ref (fieldUlongArray[cnt1][cnt2]), ref stringBuilder);
                    cnt2++;
                }
                cnt1++;
            }
        } else {
            fieldUlongArray = null;
        }
    }

    /// <summary>
    /// Reads the text in the current culture, so the decimal separator it expects follows that
    /// culture. Non-numeric text such as "abc" gives 0 and logs.
    /// </summary>
    private static void ParseFloat_Core(object item, string stName, ref float fieldFloat, ref StringBuilder stringBuilder) {
        if (!float.TryParse(item.ToString(), out fieldFloat)) {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Converts the value to text before calling the core, which calls ToString again. On a string
    /// that returns the same text, so the result matches the other wrappers.
    /// </summary>
    public static void ParseFloat(Dictionary<string, object> dictionary, string stName, ref float fieldFloat, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            ParseFloat_Core(dictionary[stName].ToString(), stName, ref fieldFloat, ref stringBuilder);
        } else {
            fieldFloat = default(float);
        }
    }
    public static void ParseFloatArray(Dictionary<string, object> dictionary, string stName, ref float[] fieldFloatArray, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            List<object> list = (List<object>)dictionary[stName];
            fieldFloatArray = new float[list.Count];
            int cnt1 = 0;
            foreach (object item in list) {
                ParseFloat_Core(list[cnt1], stName + "[" + cnt1 + "]", ref (fieldFloatArray[cnt1]), ref stringBuilder);
                cnt1++;
            }
        } else {
            fieldFloatArray = null;
        }
    }
    /// <summary>
    /// Each row is allocated before its entries are parsed, so a failed entry leaves 0 in an
    /// existing slot rather than a missing one.
    /// </summary>
    public static void ParseFloatMultiArray(Dictionary<string, object> dictionary, string stName, ref float[][] fieldFloatArray, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            List<object> list = (List<object>)dictionary[stName];
            fieldFloatArray = new float[list.Count][];
            int cnt1 = 0;
            foreach (List<object> item in list) {
                fieldFloatArray[cnt1] = new float[item.Count];
                int cnt2 = 0;
                foreach (object item2 in item) {
                    ParseFloat_Core(item[cnt2], stName + "[" + cnt1 + "]" + "[" + cnt2 + "]", ref (fieldFloatArray[cnt1][cnt2]), ref stringBuilder);
                    cnt2++;
                }
                cnt1++;
            }
        } else {
            fieldFloatArray = null;
        }
    }

    /// <summary>
    /// Same as the float core but at double precision; here too a failure overwrites any earlier
    /// value with 0.
    /// </summary>
    private static void ParseDouble_Core(object item, string stName, ref double fieldDouble, ref StringBuilder stringBuilder) {
        if (!double.TryParse(item.ToString(), out fieldDouble)) {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    public static void ParseDouble(Dictionary<string, object> dictionary, string stName, ref double fieldDouble, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            ParseDouble_Core(dictionary[stName], stName, ref fieldDouble, ref stringBuilder);
        } else {
            fieldDouble = default(double);
        }
    }
    /// <summary>
    /// A missing key yields null, not an empty array, so callers must check before reading Length.
    /// </summary>
    public static void ParseDoubleArray(Dictionary<string, object> dictionary, string stName, ref double[] fieldDoubleArray, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            List<object> list = (List<object>)dictionary[stName];
            fieldDoubleArray = new double[list.Count];
            int cnt1 = 0;
            foreach (object item in list) {
                ParseDouble_Core(list[cnt1], stName + "[" + cnt1 + "]", ref (fieldDoubleArray[cnt1]), ref stringBuilder);
                cnt1++;
            }
        } else {
            fieldDoubleArray = null;
        }
    }
    public static void ParseDoubleMultiArray(Dictionary<string, object> dictionary, string stName, ref double[][] fieldDoubleArray, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            List<object> list = (List<object>)dictionary[stName];
            fieldDoubleArray = new double[list.Count][];
            int cnt1 = 0;
            foreach (List<object> item in list) {
                fieldDoubleArray[cnt1] = new double[item.Count];
                int cnt2 = 0;
                foreach (object item2 in item) {
                    ParseDouble_Core(item[cnt2], stName + "[" + cnt1 + "]" + "[" + cnt2 + "]", ref (fieldDoubleArray[cnt1][cnt2]), ref stringBuilder);
                    cnt2++;
                }
                cnt1++;
            }
        } else {
            fieldDoubleArray = null;
        }
    }



    private static void ParseDateTime_Core(object item, string stName, ref DateTime fieldDateTime, ref StringBuilder stringBuilder) {
        // Accepts any date text DateTime.TryParse reads in the current culture; a failure leaves
        // DateTime.MinValue and logs the key, like the number parsers above.
        if (!DateTime.TryParse(item.ToString(), out fieldDateTime)) {
            stringBuilder.AppendLine("convert error " + stName);
        }
    }

    /// <summary>
    /// Walks the list the same way as the number arrays, with each failing entry logged as
    /// key[index].
    /// </summary>
    public static void ParseDateTimeArray(Dictionary<string, object> dictionary, string stName, ref DateTime[] fieldDateTimeArray, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            List<object> list = (List<object>)dictionary[stName];
            fieldDateTimeArray = new DateTime[list.Count];
            int cnt1 = 0;
            foreach (object item in list) {
                ParseDateTime_Core(list[cnt1], stName + "[" + cnt1 + "]", ref (fieldDateTimeArray[cnt1]), ref stringBuilder);
                cnt1++;
            }
        } else {
            fieldDateTimeArray = null;
        }
    }
    /// <summary>
    /// Uses the same two-level walk as the number parsers, logging names such as key[0][2]; each
    /// row must be a List&lt;object&gt;.
    /// </summary>
    public static void ParseDateTimeMultiArray(Dictionary<string, object> dictionary, string stName, ref DateTime[][] fieldDateTimeArray, ref StringBuilder stringBuilder) {
        if (dictionary.ContainsKey(stName)) {
            List<object> list = (List<object>)dictionary[stName];
            fieldDateTimeArray = new DateTime[list.Count][];
            int cnt1 = 0;
            foreach (List<object> item in list) {
                fieldDateTimeArray[cnt1] = new DateTime[item.Count];
                int cnt2 = 0;
                foreach (object item2 in item) {
                    ParseDateTime_Core(item[cnt2], stName + "[" + cnt1 + "]" + "[" + cnt2 + "]", ref (fieldDateTimeArray[cnt1][cnt2]), ref stringBuilder);
                    cnt2++;
                }
                cnt1++;
            }
        } else {
            fieldDateTimeArray = null;
        }
    }

    //Class解析
    public static bool ParseClass_ServerWebResponse(Dictionary<string, object> dictionary, ServerWebResponse target, ref StringBuilder stringBuilder) {
        // Reads res_code first because it decides which fields follow. error_msg is read either
        // way but used only when the code is nonzero.
        ParseInt(dictionary, "res_code", ref target.res_code, ref stringBuilder);
        string work = null;
        ParseString(dictionary, "error_msg", ref work, ref stringBuilder);
        // Any nonzero code counts as failure. The message turns each "<BR>" into a newline, e.g.
        // "Lost<BR>Retry" becomes "Lost" and "Retry" on two lines, and a null or empty message
        // becomes "(no message)". The result is handed to target.SetException with the code.
        if (target.res_code != 0) {
            work = (!string.IsNullOrEmpty(work)) ? work.Replace("<BR>", "\n") : "(no message)";
            target.SetException(new ServerWebResponseException(work, target.res_code));

            // url is read only on the error path; award and telop are not read in that case.
            ParseString(dictionary, "url", ref (target.url), ref stringBuilder);
            return true;
        } else {
            
            // award and telop are read only when res_code is 0.
            ParseIntArray(dictionary, "award", ref (target.award), ref stringBuilder);
            
            ParseStringArray(dictionary, "telop", ref (target.telop), ref stringBuilder);
            
        }
        // Both branches return true, so the return value does not mark failure; callers must look
        // at the state set on target.
        return true;
    }





    /// <summary>
    /// Calls take effect only in builds that define DEBUG_JSON_KEY_NOT_FOUND_PRINT, and the body is
    /// empty, so as written it does nothing in any build.
    /// </summary>
    [System.Diagnostics.Conditional("DEBUG_JSON_KEY_NOT_FOUND_PRINT")]
    private static void debugLog_KeyNotFound(string stFunc, string stName) {
    }
}
