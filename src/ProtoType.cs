/*
 * Parses fields of tab-separated table rows into typed values: StrSpliteLine splits a row, and
 * each StrTo_ method trims and converts one field. Lists are written like [1,2,3], points and
 * tuples like {x,y,z}, and point lists like [{..},{..}]. StrTo_Int, StrTo_Float and StrTo_Point
 * return 0 or Vector3.zero on bad input; the other numeric parsers let conversion exceptions
 * propagate.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ProtoType
{
    //用‘\t’分开的行的字段转成字符串list
    public List<string> StrSpliteLine(string Line)
    {
        List<string> sl = new List<string>();
        // Empty fields are kept so column positions stay aligned; "a\t\tb" yields "a", "" and "b".
        string[] result = Line.Split('\t');
        foreach (string row in result)
        {
            sl.Add(row);
        }
        return sl;
    }

    public Int64 StrTo_Long(string Str)
    {
        return Convert.ToInt64(Str.Trim());
    }

    public int StrTo_Int(string Str)
    {
        // Any conversion failure, such as "3.5" or a value past Int32 range, yields 0.
        try
        {
            return Convert.ToInt32(Str.Trim());
        }
        catch
        {
            return 0;

        }
    }

    public double StrTo_Double(string Str)
    {
        return Convert.ToDouble(Str.Trim());
    }

    public float StrTo_Float(string Str)
    {
        try
        {
            return (float)Convert.ToDouble(Str.Trim());
        }
        catch (System.Exception)
        {
            return 0;
        }
        

    }

    public string StrTo_String(string Str)
    {
        return Str.Trim();
    }

    public List<int> StrTo_IntList(string Str)
    {
        List<int> iList = new List<int>();
        // Splitting on brackets and commas with empty entries removed turns "[1, 2,3]" into 1, 2
        // and 3, and "[]" into an empty list.
        string[] iarray = Str.Trim().Split(new char[] { '[', ',', ']' },StringSplitOptions.RemoveEmptyEntries);
        foreach (string i in iarray)
        {
            iList.Add(Convert.ToInt32(i));
        }
        return iList;
    }
    public List<float> StrTo_FloatList(string Str)
    {
        List<float> fList = new List<float>();
        string[] farray = Str.Trim().Split(new char[] { '[', ',', ']' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string f in farray)
        {
            fList.Add((float)Convert.ToDouble(f));
        }
        return fList;
    }
    public List<string> StrTo_StrList(string Str)
    {
        List<string> sList = new List<string>();
        // Items are not trimmed, so "[a, b]" gives "a" and " b".
        string[] sarray = Str.Trim().Split(new char[] { '[', ',', ']' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string s in sarray)
        {
            sList.Add(s);
        }
        return sList;
    }

    public List<string> TupleTo_StrList(string Str)
    {
        List<string> sList = new List<string>();
        string[] sarray = Str.Trim().Split(new char[] { '{', ',', '}' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string s in sarray)
        {
            sList.Add(s);
        }
        return sList;
    }

    public Vector3 StrTo_Point(string Str)
    {
        // Needs at least three parts; fewer throws inside the try and yields Vector3.zero, and any
        // extra parts are ignored.
        string[] temp = Str.Trim().Split(new char[] { '{', ',', '}' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            float x = (float)Convert.ToDouble(temp[0]);
            float y = (float)Convert.ToDouble(temp[1]);
            float z = (float)Convert.ToDouble(temp[2]);
            Vector3 p = new Vector3(x, y, z);
            return p;

        }
        catch
        {
            return Vector3.zero;

        }
    }
    public List<Vector3> StrTo_PointList(string Str)
    {
        // Flattens every bracket and comma into one array, then reads it in triples;
        // "[{1,2,3},{4,5,6}]" gives two points. A count that is not a multiple of three makes an
        // index go out of range, and that exception is not caught here.
        string[] temp = Str.Trim().Split(new char[] { '[','{', ',', '}',']' }, StringSplitOptions.RemoveEmptyEntries);
        List<Vector3> points = new List<Vector3>();
        for (int i = 0; i < temp.Length; i = i + 3)
        {
            float x = (float)Convert.ToDouble(temp[i]);
            float y = (float)Convert.ToDouble(temp[i + 1]);
            float z = (float)Convert.ToDouble(temp[i + 2]);
            Vector3 p = new Vector3(x, y, z);
            points.Add(p);
        }
        return points;
    }
}
