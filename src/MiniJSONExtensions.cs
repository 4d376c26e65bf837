/*
 * Extension methods that route JSON encoding and decoding through MiniJSON_InAPP. The decode
 * helpers return null when the top-level value is not the requested collection type.
 */
using System.Collections;
using System.Collections.Generic;

public static class MiniJsonExtensions
{
	public static string toJson( this Hashtable obj )
	{
		return MiniJSON_InAPP.jsonEncode( obj );
	}

	public static string toJson( this Dictionary<string,string> obj )
	{
		return MiniJSON_InAPP.jsonEncode( obj );
	}

	public static ArrayList arrayListFromJson( this string json )
	{
		return MiniJSON_InAPP.jsonDecode( json ) as ArrayList;
	}

	public static Hashtable hashtableFromJson( this string json )
	{
		return MiniJSON_InAPP.jsonDecode( json ) as Hashtable;
	}
}
