/*
 * Recursive-descent parser that turns JSON text into nested Dictionary<string, object>,
 * List<object>, string, long, float, bool and null values, advanced step by step through
 * IEnumerator methods. parseAsync normalizes line breaks and then calls jObject, which sends each
 * member value through jValue to jString, jNumber, jObject, jArray, jTrue, jFalse or jNull. Each
 * reader reports its value through a callback and moves the shared read position iIndex forward.
 * The top level must be an object, and ResultDictionary is set only when that object closes.
 */
using UnityEngine;
using System;
using System.Security;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Stopwatch = System.Diagnostics.Stopwatch;

/**
 * JSON解析
 * 
 * シリアライズ済みのようなJSON形式の文字列を、オブジェクト、配列、文字列、数値、真偽、null
 * に分離して、Dictionaryに格納します。
 * 
 */
public class ServerSimpleJSONAsync
{
	/// <summary>
	/// These hold the text being parsed and the read position shared by every parse method; each
	/// method starts at iIndex and leaves it just past what it consumed.
	/// </summary>
	private string stBuffer;
	private int iIndex;
	
	private int iLine;			// 解析位置の行番号

	/// <summary>
	/// When true, jNumber returns numbers as their raw text instead of as long or float.
	/// </summary>
	private bool boolAllString;// すべて文字列として扱う

	// ここの所の結果
	Dictionary<string, object> oResultDictionary;

	/// <summary>
	/// Holds the error when jObject or parseAsync catches one and ends the iteration. Errors thrown
	/// along the value path (jValue, jNumber, jArray, the literal readers, and reading names) are
	/// not caught there and surface from MoveNext instead.
	/// </summary>
	Exception oException;

	public ServerSimpleJSONAsync(string stJSONString, bool boolAllString)
	{
		this.stBuffer = stJSONString;
		this.iIndex = 0;
		this.iLine = 1;
		this.boolAllString = boolAllString;

		// An empty string throws at once from the constructor, so an empty response never reaches
		// parseAsync.
		if (this.stBuffer.Length <= 0)
		{
			throw new JSONFormatException(1, 0, "*** NO RESPONSE ***");
		}    
	}

	public Dictionary<string, object> ResultDictionary
	{
		get { return oResultDictionary; }
	}

	public Exception Exception
	{
		get { return oException; }
	}

	/// <summary>
	/// 解析開始
	/// </summary>
	public IEnumerator parseAsync()
	{
		// This is cleared first, so a failed run leaves ResultDictionary null instead of holding a
		// result from an earlier run.
		oResultDictionary = null;

		try
		{
			// Converting \r\n and lone \r to \n makes each line break count exactly once in iLine.
			this.stBuffer = this.stBuffer.Replace("\r\n", "\n").Replace("\r", "\n");
		}
		catch(Exception ex)
		{
			oException = ex;
			yield break;
		}

		IEnumerator en = jObject(
			delegate(object o){
				oResultDictionary = o as Dictionary<string, object>;
			});
		while(en.MoveNext()){
			yield return en;
		}
	}

	/// <summary>
	/// 解析位置を１つずらす
	/// </summary>
	public void updateIndex()
	{
		++this.iIndex;
	}

	/// <summary>
	/// 解析位置を１つ戻す
	/// </summary>
	public void backwardIndex()
	{
		--this.iIndex;
	}

	/// <summary>
	/// 解析位置を文字でないところへ進める
	/// </summary>
	public void skipSpace()
	{
		while ((this.stBuffer[this.iIndex] == ' ') || (this.stBuffer[this.iIndex] == '\t') || (this.stBuffer[this.iIndex] == '\r') || (this.stBuffer[this.iIndex] == '\n'))
		{
			if (this.stBuffer[this.iIndex] == '\n')
			{
				this.iLine++;
			}

			++this.iIndex;
		}
	}

	/// <summary>
	/// 指定した文字が現在の位置にあれば、次の位置に進める
	/// </summary>
	/// <param name="chKeyword"></param>
	/// <returns></returns>
	public bool checkChar(char chKeyword)
	{
		// The character is consumed only on a match; on a mismatch iIndex stays where it is, so
		// the caller's error message reports that position.
		if (this.stBuffer[this.iIndex] == chKeyword)
		{
			++iIndex;
			return true;
		}

		return false;
	}

	/// <summary>
	/// 現在の位置からオブジェクトの解析
	/// </summary>
	/// <returns></returns>
	public IEnumerator jObject(Action<object> callback)
	{
		Dictionary<string, object> oObject = new Dictionary<string, object>();
		try
		{
			// オブジェクトは'{'から始まる
			if(!checkChar('{')){
				throw new JSONFormatException(16, this.iIndex,
				                              this.iIndex.ToString()+": オブジェクトは '{' ではじまるべきです、'{' がありません (" +
				                              this.stBuffer[this.iIndex] + ")");
			}
			
			skipSpace();
		}
		catch(Exception ex)
		{
			oException = ex;
			yield break;
		}

		yield return null;

		// An empty object "{}" skips this loop and returns an empty dictionary.
		while (this.stBuffer[this.iIndex] != '}')
		{
			string stName;

			try
			{
				skipSpace();
				
				// オブジェクトの名前 "" で括られた文字列
				if(!checkChar('"')){
					throw new JSONFormatException(17, this.iIndex,
					                              this.iIndex.ToString()+": オブジェクトの最初の要素はダブルクォートで囲まれたオブジェクト名であるべきです、ダブルクォートがありません (" +
					              				this.stBuffer[this.iIndex] + ")");
				}
			}
			catch(Exception ex)
			{
				oException = ex;
				yield break;
			}

			stName = null;
			IEnumerator en = jString(delegate(object o){
				stName = o as string;
			});
			// Names are read to completion without yielding, and jString also consumes the closing
			// quote.
			while(en.MoveNext()){}

			try
			{
				skipSpace();
				
				// オブジェクトの名前の後は ':'
				if(!checkChar(':')){
					throw new JSONFormatException(18, this.iIndex,
					                              this.iIndex.ToString()+": オブジェクト名の次はコロンであるべきです、コロンがありません (" +
					              				this.stBuffer[this.iIndex] + ")");
				}
				
				skipSpace();
			}
			catch(Exception ex)
			{
				oException = ex;
				yield break;
			}

			// 値を取得
			en = jValue(delegate(object o){
				// Values are written by key, so a repeated member name keeps the last value.
				oObject[stName] = o;
			});
			while(en.MoveNext()){
				yield return en;
			}


			try
			{
				skipSpace();// 最後の要素の後の不要な','も許容する
				
				// オブジェクトの要素のおわりは ','
				if (this.stBuffer[this.iIndex] == ',')
				{
					this.updateIndex();
				}
			}
			catch(Exception ex)
			{
				oException = ex;
				yield break;
			}
			
		}

		try
		{
			skipSpace();
			
			// オブジェクトは '}' で終了
			if(!checkChar('}')){
				throw new JSONFormatException(19, this.iIndex,
				                              this.iIndex.ToString()+": オブジェクトの最後は '}' であるべきです、'}'がありません (" +
				              				this.stBuffer[this.iIndex] + ")");
			}
		}
		catch(Exception ex)
		{
			oException = ex;
			yield break;
		}

		// The callback runs only after the closing brace is matched, so a parent never receives a
		// half-filled object.
		callback(oObject);

		yield return null;
	}
	
	
	/// <summary>
	/// 現在の位置から、文字列を解析し、オブジェクトを返します。
	/// (前提：先に'"'を検知し、1つ進めていること。
	/// </summary>
	/// <returns></returns>
	public IEnumerator jString(Action<object> callback)
	{
		int iStart;
		
		iStart = this.iIndex;
		
		// 文字列をロード
		while (this.stBuffer[this.iIndex] != '"')
		{
			// エスケープされた文字なら次の文字を読み飛ばす
			if (this.stBuffer[this.iIndex] == '\\')
			{
				this.updateIndex();
			}
			this.updateIndex();
		}
		
		// Steps past the closing quote, so the substring below ends one character before iIndex.
		// For example, with the input a\"b" and iIndex on a, the loop skips the escaped quote and
		// stops at the final one, and Regex.Unescape turns a\"b into a"b.
		this.updateIndex();
		
		// 戻り値はエスケープ解除した文字列
		string str = System.Text.RegularExpressions.Regex.Unescape(this.stBuffer.Substring(iStart, this.iIndex - iStart - 1));
		
		
		callback(str);

		yield return null;
	}
	
	/// <summary>
	/// 現在の位置から値を解析
	/// </summary>
	/// <returns></returns>
	public IEnumerator jValue(Action<object> callback)
	{
		IEnumerator en = null;

		// For strings and the three literals, the first character is consumed here, as jString,
		// jTrue, jFalse and jNull expect. Objects, arrays and numbers are passed on unconsumed
		// because their readers include that character.
		switch (this.stBuffer[this.iIndex])
		{
		case '"':
			this.updateIndex();
			en = jString(callback);
			break;
		case '0':
		case '1':
		case '2':
		case '3':
		case '4':
		case '5':
		case '6':
		case '7':
		case '8':
		case '9':
		case '-':
			en = jNumber(callback);
			break;

		case '{':
			en = jObject(callback);
  			break;
		case '[':
			en = jArray(callback);
			break;

		case 'T':
		case 't':
			this.updateIndex();
			en = jTrue(callback);
			break;
		case 'F':
		case 'f':
			this.updateIndex();
			en = jFalse(callback);
			break;
		case 'N':
		case 'n':
			this.updateIndex();
			en = jNull(callback);
			break;

		// Any other first character throws when this enumerator is first advanced.
		default:
			throw new JSONFormatException(32, this.iIndex, this.iIndex.ToString()+": 値の最初の文字は、'\"', '-', '0～9', '{', '[', 't', 'f', 'n' であるべきです、構文解析を中止します (" +
			                              this.stBuffer[this.iIndex] + ")");
		}

		if(en == null){
			yield break;
		}

		while(en.MoveNext()){
			yield return en;
		}

	}
	
	/// <summary>
	/// 　現在の位置を数値として解析
	/// </summary>
	/// <returns></returns>
	public IEnumerator jNumber(Action<object> callback)
	{
		// A number runs up to the next '}', ']' or ',', so any spaces before that terminator
		// become part of the slice.
		int iStart = this.iIndex;
		
		// 現在の位置から終了サインまでの文字をコピー(終了サイン:'}'、']'、',')
		while ((this.stBuffer[this.iIndex] != '}') && (this.stBuffer[this.iIndex] != ']') && (this.stBuffer[this.iIndex] != ','))
		{
			this.updateIndex();
		}
		
		string stNumber = this.stBuffer.Substring(iStart, this.iIndex - iStart);

		if(this.boolAllString == true){
			callback(stNumber);
			yield break;
		}

		// 数値として解析
		long iNumber = 0L;
		float fNumber = 0.0f;
		
		// 浮動小数点と整数で分けて変換
		if (stNumber.IndexOf('.') >= 0)
		{
			// Text containing '.' is parsed as a float with the invariant culture, so "3.5" yields
			// 3.5f on any device locale. Other text goes to long, so "42" yields 42L. Callers
			// therefore receive a boxed float or long, never an int or a double.
			if(!float.TryParse(stNumber, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fNumber)){
				throw new JSONFormatException(33, this.iIndex,
				                              this.iIndex.ToString()+": 値（浮動小数点）の取得に失敗しました、構文解析を中止します");
			}

			callback(fNumber);
		}
		else
		{
			if(!long.TryParse(stNumber, out iNumber)){
				throw new JSONFormatException(34, this.iIndex,
				                              this.iIndex.ToString()+": 値（整数）の取得に失敗しました、構文解析を中止します");
			}

			callback(iNumber);
		}
		
		yield return null;
	}
	
	/// <summary>
	/// 現在の位置を配列として解析
	/// </summary>
	/// <returns></returns>
	public IEnumerator jArray(Action<object> callback)
	{
		List<object> lsObject = new List<object>();

		// 配列は '[' から始まる
		if(!checkChar('[')){
			throw new JSONFormatException(40, this.iIndex,
			                              this.iIndex.ToString()+": 配列は '[' ではじまるべきです、'[' がありません (" +
			              			  this.stBuffer[this.iIndex] + ")");
		}
		
		skipSpace();
		
		// 最後の ']' を検知するまで解析
		yield return null;

		// An empty array "[]" skips this loop and returns an empty list; elements are appended in
		// the order they are read.
		while (this.stBuffer[this.iIndex] != ']')
		{
			skipSpace();

			IEnumerator en = jValue(delegate(object o) {
				lsObject.Add(o);
			});
			while(en.MoveNext()){
				yield return en;
			}

			skipSpace();
			
			
			// 配列の要素は ',' で区切る
			if (this.stBuffer[this.iIndex] == ',')
			{
				this.updateIndex();
			}
		}
		
		skipSpace();

		// 配列終了のキーワード ']' を検知
		if(!checkChar(']')){
			throw new JSONFormatException(41, this.iIndex,
			                              this.iIndex.ToString()+": 配列の最後は ']' であるべきです、']'がありません (" +
			              			  this.stBuffer[this.iIndex] + ")");
		}
		
		callback(lsObject);

		yield return null;
	}
	
	
	/// <summary>
	/// 現在位置を　bool true として解析
	/// (前提：先に't'又は'T'を検出し、位置を一つ進めていること)
	/// </summary>
	/// <returns></returns>
	public IEnumerator jTrue(Action<object> callback)
	{
		// 文字列で "true" が指定されているか
		if (this.stBuffer.Substring(this.iIndex, 3).ToUpper() == "RUE")
		{
			// The comparison is case-insensitive, so TRUE and True are also read as true; the
			// three remaining letters are consumed here.
			this.iIndex += 3;
			callback(true);
		}
		else
		{
			throw new JSONFormatException(35, this.iIndex,
			                              this.iIndex.ToString()+": true を検知できませんでした");
		}

		yield return null;
	}
	
	/// <summary>
	/// 現在位置を　bool false として解析
	/// (前提：先に'f'又は'F'を検出し、位置を一つ進めていること)
	/// </summary>
	/// <returns></returns>
	public IEnumerator jFalse(Action<object> callback)
	{
		// 文字列の "false" が指定されているか
		if (this.stBuffer.Substring(this.iIndex, 4).ToUpper() == "ALSE")
		{
			this.iIndex += 4;
			callback(false);
		}
		else
		{
			throw new JSONFormatException(36, this.iIndex,
			                              this.iIndex.ToString()+": false を検知できませんでした");
		}

		yield return null;
	}
	
	/// <summary>
	/// 現在の位置を null　オブジェクトとして解析
	/// (前提：先に'n'又は'N'を検出し、位置を一つ進めていること)
	/// </summary>
	/// <returns></returns>
	public IEnumerator jNull(Action<object> callback)
	{
		// 文字列の "null" が指定されているか
		if (this.stBuffer.Substring(this.iIndex, 3).ToUpper() == "ULL")
		{
			// null is still reported through the callback, so the member or element is stored with
			// a null value rather than left out.
			this.iIndex += 3;
			callback(null);
		}
		else
		{
			throw new JSONFormatException(37, this.iIndex,
			                              this.iIndex.ToString()+": null を検知できませんでした");
		}

		yield return null;
	}
}
