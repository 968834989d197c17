/*
 * Turns a Hashtable or ArrayList result into marker-tagged text for the static ulMsg label, while
 * passing every scalar key and value to FacebookAddressManager callbacks. Containers are walked
 * recursively, and nested hashtables are announced to the manager by their key before their
 * contents and by an empty string after. The label is written only when ulMsg is set.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

public class mgrResultLoggerToUILabel : UnityEngine.Object
{
    public static UILabel ulMsg = null;

    /// <summary>
    /// Type checks are exact, so a subclass of ArrayList or Hashtable falls to the last branch.
    /// </summary>
    public static void logObject(object result)
    {
        if (result == null)
        {
            if(ulMsg != null)
                ulMsg.text = "object == null";
        }
        else if (result.GetType() == typeof(ArrayList))
        {
            logArraylist((ArrayList)result); //ulMsg text 설정
        }
        else if (result.GetType() == typeof(Hashtable))
        {
            logHashtable((Hashtable)result); //ulMsg text 설정
        }
        else
        {
            if(ulMsg != null)
                ulMsg.text = "result is not a hashtable or arraylist";
        }
    }

    public static void logArraylist(ArrayList result)
    {
        var builder = new StringBuilder();
        // The foreach casts each element to Hashtable, so an element of any other type throws
        // InvalidCastException.
        foreach (Hashtable item in result)
        {
            addHashtableToString(builder, item);
            builder.Append("\n------Hashtable-----\n");
        }

        if(ulMsg != null)
            ulMsg.text = builder.ToString();
    }
        
    //-- result = Hashtable
    public static void logHashtable(Hashtable result)
    {
        var builder = new StringBuilder();
        addHashtableToString(builder, result);

        if(ulMsg != null)
            ulMsg.text = builder.ToString();
    }

    //-- item = Result & builder = string add
    public static void addHashtableToString(StringBuilder builder, Hashtable item)
    {
        foreach (DictionaryEntry kvp in item)
        {
            // The key callback before the recursion and the empty-key callback after it bracket
            // the scalar callbacks made for the nested table's entries.
            if (kvp.Value is Hashtable)
            {
                builder.AppendFormat("[HT: {0}]\n", kvp.Key);
                string szKey = String.Format("{0}", kvp.Key);
                FacebookAddressManager.Instance.CallBackFromResultLoggerHashtable(szKey);
                addHashtableToString(builder, (Hashtable)kvp.Value);
                FacebookAddressManager.Instance.CallBackFromResultLoggerHashtable(string.Empty);
                builder.AppendFormat("[HT: END...]\n");
            }
            else if (kvp.Value is ArrayList)
            {
                builder.AppendFormat("[ARRAY: {0}]\n", kvp.Key);
                addArraylistToString(builder, (ArrayList)kvp.Value);
                builder.AppendFormat("[ARRAY: END...]\n");
            }
            else
            {
                builder.AppendFormat("[key: {0}] [value: {1}]\n", kvp.Key, kvp.Value);
                string szKey = String.Format("{0}", kvp.Key);
                string szValue = String.Format("{0}", kvp.Value);
                FacebookAddressManager.Instance.CallBackFromResultLogger(szKey, szValue);
            }
        }
    }

    public static void addArraylistToString(StringBuilder builder, ArrayList result)
    {
        // Elements that are neither container add only the separator line.
        foreach (object obj in result)
        {
            if (obj is Hashtable)
            {
                addHashtableToString(builder, (Hashtable)obj);
            }
            else if (obj is ArrayList)
            {
                addArraylistToString(builder, (ArrayList)obj);
            }

            builder.Append("\n--------------------\n");
        }

        // Nested calls also write the label, so it holds partial text until the outermost call
        // writes the full string.
        if(ulMsg != null)
            ulMsg.text = builder.ToString();
    }
}
