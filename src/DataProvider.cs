/*
 * Builds the item catalogs for six categories as dictionaries keyed by the item id string,
 * counting from "0" with no gaps. Each call creates and fills a new dictionary, so a caller can
 * change its copy without affecting later calls. Every entry shares CurrencyType.Default and a
 * fourth argument of 0. Entries differ only in id, text label and the last boolean, which is false
 * for a short leading run of ids in each category except fruits, where it is false throughout.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DataProvider
{
	/// <summary>
	/// Returns 32 entries, ids 0 to 31, labelled Hair (12 of them: 0, 2, 4, 6, 13, 15, 17, 19, 23,
	/// 25, 27, 29) or Cap (the other 20). The last argument is false for ids 0 to 5 and true from 6
	/// on. Dictionary.Add throws ArgumentException on a repeated key, so a new entry needs the next
	/// unused id.
	/// </summary>
	public static Dictionary < string, BaseItem > GetHairsCapsDictionary ()
	{
		Dictionary < string , BaseItem > dic = new Dictionary < string, BaseItem >();
		
		// Each key is the same string as the BaseItem's first argument, so the two must be changed
		// together.
		dic.Add("0",new BaseItem("0","Hair",BaseItem.CurrencyType.Default,0,false));
		dic.Add("1",new BaseItem("1","Cap",BaseItem.CurrencyType.Default,0,false));
		dic.Add("2",new BaseItem("2","Hair",BaseItem.CurrencyType.Default,0,false));
		dic.Add("3",new BaseItem("3","Cap",BaseItem.CurrencyType.Default,0,false));
		dic.Add("4",new BaseItem("4","Hair",BaseItem.CurrencyType.Default,0,false));
		dic.Add("5",new BaseItem("5","Cap",BaseItem.CurrencyType.Default,0,false));
		// From here to the end of the method every entry passes true as the last argument.
		dic.Add("6",new BaseItem("6","Hair",BaseItem.CurrencyType.Default,0,true));
			dic.Add("7",new BaseItem("7","Cap",BaseItem.CurrencyType.Default,0,true));
		
		// Ids 8 to 12 form a run of five Caps, the longest single-label run in this catalog.
		dic.Add("8",new BaseItem("8","Cap",BaseItem.CurrencyType.Default,0,true));
		dic.Add("9",new BaseItem("9","Cap",BaseItem.CurrencyType.Default,0,true));
		dic.Add("10",new BaseItem("10","Cap",BaseItem.CurrencyType.Default,0,true));
		dic.Add("11",new BaseItem("11","Cap",BaseItem.CurrencyType.Default,0,true));
		dic.Add("12",new BaseItem("12","Cap",BaseItem.CurrencyType.Default,0,true));
		dic.Add("13",new BaseItem("13","Hair",BaseItem.CurrencyType.Default,0,true));
			dic.Add("14",new BaseItem("14","Cap",BaseItem.CurrencyType.Default,0,true));
		
		dic.Add("15",new BaseItem("15","Hair",BaseItem.CurrencyType.Default,0,true));
		dic.Add("16",new BaseItem("16","Cap",BaseItem.CurrencyType.Default,0,true));
		dic.Add("17",new BaseItem("17","Hair",BaseItem.CurrencyType.Default,0,true));
		dic.Add("18",new BaseItem("18","Cap",BaseItem.CurrencyType.Default,0,true));
		dic.Add("19",new BaseItem("19","Hair",BaseItem.CurrencyType.Default,0,true));
			dic.Add("20",new BaseItem("20","Cap",BaseItem.CurrencyType.Default,0,true));
		
		dic.Add("21",new BaseItem("21","Cap",BaseItem.CurrencyType.Default,0,true));
		dic.Add("22",new BaseItem("22","Cap",BaseItem.CurrencyType.Default,0,true));
		dic.Add("23",new BaseItem("23","Hair",BaseItem.CurrencyType.Default,0,true));
		dic.Add("24",new BaseItem("24","Cap",BaseItem.CurrencyType.Default,0,true));
		dic.Add("25",new BaseItem("25","Hair",BaseItem.CurrencyType.Default,0,true));
			dic.Add("26",new BaseItem("26","Cap",BaseItem.CurrencyType.Default,0,true));
		
		dic.Add("27",new BaseItem("27","Hair",BaseItem.CurrencyType.Default,0,true));
		dic.Add("28",new BaseItem("28","Cap",BaseItem.CurrencyType.Default,0,true));
		dic.Add("29",new BaseItem("29","Hair",BaseItem.CurrencyType.Default,0,true));
			dic.Add("30",new BaseItem("30","Cap",BaseItem.CurrencyType.Default,0,true));
		dic.Add("31",new BaseItem("31","Cap",BaseItem.CurrencyType.Default,0,true));
		return dic;
	}

	/// <summary>
	/// Returns 28 entries, ids 0 to 27, with Hands on even ids and Muffler on odd ids, giving 14 of
	/// each; the last argument is false for ids 0 to 5 and true for 6 to 27.
	/// </summary>
	public static Dictionary < string, BaseItem > GetArmsAndMufflersDictionary ()
	{
		Dictionary < string , BaseItem > dic = new Dictionary < string, BaseItem >();
		
		dic.Add("0",new BaseItem("0","Hands",BaseItem.CurrencyType.Default,0,false));
		dic.Add("1",new BaseItem("1","Muffler",BaseItem.CurrencyType.Default,0,false));
		dic.Add("2",new BaseItem("2","Hands",BaseItem.CurrencyType.Default,0,false));
		dic.Add("3",new BaseItem("3","Muffler",BaseItem.CurrencyType.Default,0,false));
		dic.Add("4",new BaseItem("4","Hands",BaseItem.CurrencyType.Default,0,false));
		dic.Add("5",new BaseItem("5","Muffler",BaseItem.CurrencyType.Default,0,false));

		dic.Add("6",new BaseItem("6","Hands",BaseItem.CurrencyType.Default,0,true));
		dic.Add("7",new BaseItem("7","Muffler",BaseItem.CurrencyType.Default,0,true));
		dic.Add("8",new BaseItem("8","Hands",BaseItem.CurrencyType.Default,0,true));
		dic.Add("9",new BaseItem("9","Muffler",BaseItem.CurrencyType.Default,0,true));
		dic.Add("10",new BaseItem("10","Hands",BaseItem.CurrencyType.Default,0,true));
		dic.Add("11",new BaseItem("11","Muffler",BaseItem.CurrencyType.Default,0,true));
		
		dic.Add("12",new BaseItem("12","Hands",BaseItem.CurrencyType.Default,0,true));
		dic.Add("13",new BaseItem("13","Muffler",BaseItem.CurrencyType.Default,0,true));
		dic.Add("14",new BaseItem("14","Hands",BaseItem.CurrencyType.Default,0,true));
		dic.Add("15",new BaseItem("15","Muffler",BaseItem.CurrencyType.Default,0,true));
		dic.Add("16",new BaseItem("16","Hands",BaseItem.CurrencyType.Default,0,true));
		dic.Add("17",new BaseItem("17","Muffler",BaseItem.CurrencyType.Default,0,true));
		
		dic.Add("18",new BaseItem("18","Hands",BaseItem.CurrencyType.Default,0,true));
		dic.Add("19",new BaseItem("19","Muffler",BaseItem.CurrencyType.Default,0,true));
		dic.Add("20",new BaseItem("20","Hands",BaseItem.CurrencyType.Default,0,true));
		dic.Add("21",new BaseItem("21","Muffler",BaseItem.CurrencyType.Default,0,true));
		dic.Add("22",new BaseItem("22","Hands",BaseItem.CurrencyType.Default,0,true));
			dic.Add("23",new BaseItem("23","Muffler",BaseItem.CurrencyType.Default,0,true));
		
		dic.Add("24",new BaseItem("24","Hands",BaseItem.CurrencyType.Default,0,true));
		dic.Add("25",new BaseItem("25","Muffler",BaseItem.CurrencyType.Default,0,true));
		dic.Add("26",new BaseItem("26","Hands",BaseItem.CurrencyType.Default,0,true));
			dic.Add("27",new BaseItem("27","Muffler",BaseItem.CurrencyType.Default,0,true));
		// Ids end at 27 here, so an entry added before this line would take "28".
		return dic;
	}
	
		/// <summary>
		/// Returns 9 entries, ids 0 to 8, all labelled Decorations; the last argument is false for
		/// ids 0 to 2 and true for 3 to 8, with blank lines grouping them in threes.
		/// </summary>
		public static Dictionary < string, BaseItem > GetDecorationsDictionary ()
	{
		Dictionary < string , BaseItem > dic = new Dictionary < string, BaseItem >();
		
		dic.Add("0",new BaseItem("0","Decorations",BaseItem.CurrencyType.Default,0,false));
		dic.Add("1",new BaseItem("1","Decorations",BaseItem.CurrencyType.Default,0,false));
		dic.Add("2",new BaseItem("2","Decorations",BaseItem.CurrencyType.Default,0,false));
		
		dic.Add("3",new BaseItem("3","Decorations",BaseItem.CurrencyType.Default,0,true));
		dic.Add("4",new BaseItem("4","Decorations",BaseItem.CurrencyType.Default,0,true));
		dic.Add("5",new BaseItem("5","Decorations",BaseItem.CurrencyType.Default,0,true));
		
		dic.Add("6",new BaseItem("6","Decorations",BaseItem.CurrencyType.Default,0,true));
		dic.Add("7",new BaseItem("7","Decorations",BaseItem.CurrencyType.Default,0,true));
		dic.Add("8",new BaseItem("8","Decorations",BaseItem.CurrencyType.Default,0,true));
		return dic;
	}
	
		/// <summary>
		/// Returns 5 Floor entries, ids 0 to 4, where only id 0 has false as the last argument.
		/// </summary>
		public static Dictionary < string, BaseItem > GetFloorDictionary ()
	{
		Dictionary < string , BaseItem > dic = new Dictionary < string, BaseItem >();
		
		dic.Add("0",new BaseItem("0","Floor",BaseItem.CurrencyType.Default,0,false));
		dic.Add("1",new BaseItem("1","Floor",BaseItem.CurrencyType.Default,0,true));
		dic.Add("2",new BaseItem("2","Floor",BaseItem.CurrencyType.Default,0,true));
		dic.Add("3",new BaseItem("3","Floor",BaseItem.CurrencyType.Default,0,true));
		dic.Add("4",new BaseItem("4","Floor",BaseItem.CurrencyType.Default,0,true));
		return dic;
	}
	
		/// <summary>
		/// Returns 5 Wall entries laid out exactly like the floor catalog: only id 0 has false as
		/// the last argument.
		/// </summary>
		public static Dictionary < string, BaseItem > GetWallsDictionary ()
	{
		Dictionary < string , BaseItem > dic = new Dictionary < string, BaseItem >();
		
		dic.Add("0",new BaseItem("0","Wall",BaseItem.CurrencyType.Default,0,false));
		dic.Add("1",new BaseItem("1","Wall",BaseItem.CurrencyType.Default,0,true));
		dic.Add("2",new BaseItem("2","Wall",BaseItem.CurrencyType.Default,0,true));
		dic.Add("3",new BaseItem("3","Wall",BaseItem.CurrencyType.Default,0,true));
		dic.Add("4",new BaseItem("4","Wall",BaseItem.CurrencyType.Default,0,true));
		return dic;
	}
	
	/// <summary>
	/// Returns 8 fruit entries, ids 0 to 7, each with its own label and false as the last argument.
	/// The labels are kept exactly as written, so "grapes" stays lowercase while the others start
	/// with a capital.
	/// </summary>
	public static Dictionary < string, BaseItem > GetFruitsDictionary ()
	{
		Dictionary < string , BaseItem > dic = new Dictionary < string, BaseItem >();
		
		dic.Add("0",new BaseItem("0","Banana",BaseItem.CurrencyType.Default,0,false));
		dic.Add("1",new BaseItem("1","Pear",BaseItem.CurrencyType.Default,0,false));
		dic.Add("2",new BaseItem("2","Pineapple",BaseItem.CurrencyType.Default,0,false));
		dic.Add("3",new BaseItem("3","grapes",BaseItem.CurrencyType.Default,0,false));
		dic.Add("4",new BaseItem("4","Peach",BaseItem.CurrencyType.Default,0,false));
		dic.Add("5",new BaseItem("5","WaterMelon",BaseItem.CurrencyType.Default,0,false));
		dic.Add("6",new BaseItem("6","Apple",BaseItem.CurrencyType.Default,0,false));
		dic.Add("7",new BaseItem("7","Strawberry",BaseItem.CurrencyType.Default,0,false));
		return dic;
	}

}
