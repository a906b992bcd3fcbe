/*
 * Moves binary data between a caller-supplied BinaryReader or BinaryWriter callback and storage.
 * ReadResFile hands the raw bytes of a TextAsset loaded through ResUtil to its callback, and
 * WriteResFile writes raw bytes under the project's Resources folder. ReadFile, WriteFile and
 * their _path variants instead wrap the payload as one length-prefixed Base64 string. The plain
 * pair resolves a bare name under Application.persistentDataPath with a .bytes suffix, while the
 * _path pair uses the exact path given, so data must be read back by the method family that wrote
 * it.
 */
using UnityEngine;

using System.IO;

public class GarderioUtil 
{
	/// <summary>
	/// The callbacks define the record layout; the helpers only decide where the bytes live and how
	/// they are wrapped.
	/// </summary>
	public delegate void ReadDataDelegate (BinaryReader br);
	public delegate void WriteDataDelegate (BinaryWriter bw);

	//----------------------------------------------------------------
	public static bool ReadResFile(string _filename, ReadDataDelegate _readData) 
	{
		string _target = _filename;
		// An empty name, a missing asset or a failed read returns false.
		if (0 >= _target.Length) 
			return false;

		try 
		{
			// Anything the delegate throws is caught below as well, so false covers both a missing
			// asset and a malformed record.
			TextAsset _asset = ResUtil.LoadTextAsset(_target);
			if (null == _asset) 
				return false;

			MemoryStream _ms = new MemoryStream (_asset.bytes);
			BinaryReader _br = new BinaryReader(_ms);

			_readData(_br);

			_br.Close ();
			_ms.Close ();
		} catch (System.Exception) {
			return false;
		}
		return true;
	}

	//----------------------------------------------------------------
	public static bool WriteResFile (string _filename, WriteDataDelegate _writeData) 
	{
		if (null == _writeData) 
			return false;

		// Application.dataPath makes this target the project's Resources folder, and the payload
		// goes out as raw bytes with no Base64 wrapping, the same raw form ReadResFile hands to
		// its delegate.
		string _targetPath = string.Format ("{0}/Resources/{1}.bytes", Application.dataPath, _filename);

		FileStream _fs = new FileStream (_targetPath, FileMode.Create, FileAccess.ReadWrite);
		MemoryStream _ms = new MemoryStream ();
		BinaryWriter _bw = new BinaryWriter (_ms);

		_writeData (_bw);
		_bw.Close ();

		// The delegate writes into memory first, and only the finished byte array is copied to the
		// file.
		byte[] _phrase = _ms.ToArray ();
		_ms.Close ();
		_bw = new BinaryWriter (_fs);
		_bw.Write (_phrase);
		_bw.Close ();
		_fs.Close ();

		return true;
	}

	//----------------------------------------------------------------
	public static bool ReadFile_path(string _filename, ReadDataDelegate _readData)
	{
		try
		{
			string _target = _filename;
			if (!File.Exists(_target))
				return false;

			using FileStream _fs = new FileStream(_target, FileMode.Open, FileAccess.ReadWrite);
			BinaryReader _br = new BinaryReader(_fs);

			// The whole file is one string written by BinaryWriter.Write(string): a 7-bit encoded
			// length prefix, then UTF-8 text holding the Base64 payload.
			string _filedata = _br.ReadString();
			byte[] _phrase = System.Convert.FromBase64String(_filedata);
			_br.Close();
			_fs.Close();
			MemoryStream _ms = new MemoryStream(_phrase);
			_br = new BinaryReader(_ms);
			_readData(_br);
			_br.Close();
			_ms.Close();
		}
		catch
		{
			return false;
		}
		return true;
	}

	//----------------------------------------------------------------
	public static bool ReadFile (string _filename, ReadDataDelegate _readData) 
	{
		try {
			// Only a bare name is passed in; for example, "save" resolves to
			// persistentDataPath/save.bytes.
			string _target = string.Format ("{0}/{1}.bytes", Application.persistentDataPath, _filename);
			if (!File.Exists (_target))
				return false;

			using FileStream _fs = new FileStream (_target, FileMode.Open, FileAccess.ReadWrite);
			BinaryReader _br = new BinaryReader (_fs);

            string _filedata = _br.ReadString();
            byte[] _phrase = System.Convert.FromBase64String(_filedata);
            _br.Close();
            _fs.Close();
            MemoryStream _ms = new MemoryStream(_phrase);
            _br = new BinaryReader(_ms);
            _readData(_br);
            _br.Close();
            _ms.Close();
		} catch (System.Exception) {
			return false;
		}
		return true;
	}

	//----------------------------------------------------------------
	public static bool WriteFile_path(string _filename, WriteDataDelegate _writeData)
	{
		if (null == _writeData)
			return false;

		try
		{
			string _targetPath = _filename;

			FileStream _fs = new FileStream(_targetPath, FileMode.Create, FileAccess.ReadWrite);
			MemoryStream _ms = new MemoryStream();
			BinaryWriter _bw = new BinaryWriter(_ms);

			_writeData(_bw);
			_bw.Close();

			byte[] _phrase = _ms.ToArray();
			_ms.Close();
			_bw = new BinaryWriter(_fs);

			// Base64 grows data by a third: 3 payload bytes become 4 characters, stored as a
			// 1-byte length prefix plus those 4 bytes, 5 bytes in all.
			string ret = System.Convert.ToBase64String(_phrase);
			_bw.Write(ret);
			_bw.Close();
			_fs.Close();
		}
		catch (System.Exception)
		{
			return false;
		}

		return true;
	}

	//----------------------------------------------------------------
	public static bool WriteFile (string _filename, WriteDataDelegate _writeData) 
	{
		if (null == _writeData) 
			return false;

		try
		{
			// The wrapping is the same as in WriteFile_path, but the name is resolved under
			// persistentDataPath the way ReadFile resolves it, so these two pair up.
			string _targetPath = string.Format ("{0}/{1}.bytes", Application.persistentDataPath, _filename);


			FileStream _fs = new FileStream (_targetPath, FileMode.Create, FileAccess.ReadWrite);
			MemoryStream _ms = new MemoryStream ();
			BinaryWriter _bw = new BinaryWriter (_ms);

			_writeData (_bw);
			_bw.Close ();

			byte[] _phrase = _ms.ToArray ();
			_ms.Close ();
			_bw = new BinaryWriter (_fs);
			string ret = System.Convert.ToBase64String(_phrase);
			_bw.Write (ret);
			_bw.Close ();
			_fs.Close ();
		} 
		catch (System.Exception)
		{
			return false;
		}

		return true;
	}
}
