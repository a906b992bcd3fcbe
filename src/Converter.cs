/*
 * Parses string table cells into typed fields. Each method looks up a key, then returns early or
 * falls back to the type's default for missing, null or unparsable cells, and otherwise dispatches
 * on typeof(T) to the matching parse call. Convert writes through a ref, so a missing key leaves
 * the caller's current value untouched. Get returns a value, and its result cannot tell a missing
 * key from a default.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Globalization;

public class Converter 
{
	//----------------------------------------------------------------
	public static void Convert<T> (ref T _target, Dictionary<string, string> _data, string _name)
	{
		// A missing key returns without writing _target, so the value the caller already holds
		// stays.
		if (false == _data.ContainsKey (_name))
			return;

		string _srcString = _data [_name];

		if(null == _srcString)
		{
			_target = default(T);
			return;
		}

		try
		{
			if(typeof(T).IsEnum)
			{
				// Enum names match case-insensitively, so "red" and "Red" both parse; an unknown
				// name throws and lands in the catch.
				_target = (T)Enum.Parse(typeof(T), _srcString, true);
			}
			else
				if(typeof(Int32) == typeof(T))
			{
				// Boxing to object and casting to T unboxes back to int, which is valid only
				// because the typeof check proved T is Int32.
				_target = (T)((object)Int32.Parse(_srcString));
			}
			else
				if(typeof(Int64) == typeof(T))
			{
				_target = (T)((object)Int64.Parse(_srcString));
			}
			else
				if(typeof(float) == typeof(T))
			{
				// Tables write a decimal point whatever the device's culture.
				_target = (T)((object)float.Parse(_srcString, CultureInfo.InvariantCulture));
			}
			else 
				if (typeof(bool) == typeof(T))
			{
				// bool.Parse accepts only "true" or "false" in any letter case; "1" throws and
				// yields default(T), which is false.
				_target = (T)((object)bool.Parse(_srcString));
			}

			else 
				if (typeof(string) == typeof(T))
			{
				_target = (T)((object)_srcString);
			}
			else
			{
			}
		}
		catch 
		{
			// Any parse failure, including an overflowing number such as "3000000000" for Int32,
			// resets _target to default rather than keeping its old value.
			_target = default(T);
		}
	}

	//----------------------------------------------------------------
	public static void Convert<T> (ref T _target, Dictionary<string, object> _data, string _name)
	{
		if (false == _data.ContainsKey (_name))
			return;

        string _srcString = (string)_data [_name];

		if(null == _srcString)
		{
			_target = default(T);
			return;
		}

		try
		{
			if(typeof(T).IsEnum)
			{
				_target = (T)Enum.Parse(typeof(T), _srcString, true);
			}
			else
			if(typeof(Int32) == typeof(T))
			{
				_target = (T)((object)Int32.Parse(_srcString));
			}
			else if(typeof(float) == typeof(T))
			{
				_target = (T)((object)float.Parse(_srcString, CultureInfo.InvariantCulture));
			}
			else if (typeof(bool) == typeof(T))
			{
				_target = (T)((object)bool.Parse(_srcString));
			}
			else if (typeof(string) == typeof(T))
			{
				_target = (T)((object)_srcString);
			}
			else if (typeof(Int64) == typeof( T))
			{
				_target = (T)((object)Int64.Parse(_srcString));
			}
			else
			{
			}
		}
		catch 
		{
			_target = default(T);
		}
	}
    //-----------------------------------------
    public static T Get<T>(Dictionary<string, object> _data, string _name)
    {
        // Get returns default(T) for a missing key, a null cell, a parse failure and an
        // unsupported T alike; for example, Get<int> gives 0 both on "abc" and on an absent key.
        if (false == _data.ContainsKey(_name))
            return default(T);

        string _srcString = (string)_data[_name];

        if (null == _srcString)
        {
            return default(T);
        }

        try
        {
            if (typeof(T).IsEnum)
            {
                return (T)Enum.Parse(typeof(T), _srcString, true);
            }
            else
            if (typeof(Int32) == typeof(T))
            {
                return (T)((object)Int32.Parse(_srcString));
            }
            else if (typeof(float) == typeof(T))
            {
                return (T)((object)float.Parse(_srcString, CultureInfo.InvariantCulture));
            }
            else if (typeof(bool) == typeof(T))
            {
                return (T)((object)bool.Parse(_srcString));
            }
            else if (typeof(string) == typeof(T))
            {
                return (T)((object)_srcString);
            }
            else if (typeof(Int64) == typeof(T))
            {
                return (T)((object)Int64.Parse(_srcString));
            }
        }
        catch
        {
        }

        return default(T); 
    }
}
