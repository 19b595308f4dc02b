/*
 * Holds the application's preferences in memory and moves them to and from storage through
 * RegistryHelper, using the company and product fields plus one name per setting. LoadSettings
 * fills each field from stored text, or from the literal fallbacks given to the typed Load helpers
 * when asked for defaults. SaveSettings writes the fields back as text in the forms those helpers
 * parse. Each helper returns its fallback when the stored text is missing or cannot be parsed, so
 * a damaged entry resets only that one setting. The public properties just wrap the fields, so
 * changes reach storage only after SaveSettings.
 */
using System;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using VegasTools;

public class Settings
{
	/// <summary>
	/// Together with product, this is passed as the first two arguments of every registry read and
	/// write here, so changing either leaves previously saved values unread.
	/// </summary>
	string company = "GarteRo";
	string product = "VideoWall";

	/// <summary>
	/// LoadSettings fills this field, but SaveSettings stores the key returned by
	/// Registration.GetLicenseKeyMNH instead, so assigning LicenseKey alone does not change what is
	/// saved.
	/// </summary>
	string _licenseKey;
	int _pgLabelWidth;
	Color _newChannelColor;
	bool _doLiveUpdate;
	bool _snapToGrid;
	bool _showGrid;
	int _gridHSpacing;
	int _gridVSpacing;
	Color _gridLinesColor;
	bool _lockAspectRatio;
	String _saveFolder;
	Color _videoWallBackColor;
	bool _clearUnusedEvents;
	bool _createChannelPerEvent;
	bool _confirmBuildPreset;
	int _presetRowsColumnsRows;
	int _presetRowsColumnsColumns;
	int _presetFullHeightColumnsColumns;
	int _presetFullWidthRowsRows;
	string _presetPIPPosition;
	BorderType _newChannelBorderType;
	decimal _newChannelBorderSize;
	Color _newChannelBorderColor;
	int _newChannelBorderAlpha;
	decimal _newChannelBorderBevelAngle;
	bool _showChannelInfo;
	public string LicenseKey { get {return _licenseKey;} set {_licenseKey = value;} }
	public int PgLabelWidth { get {return _pgLabelWidth; } set {_pgLabelWidth = value; } }
	public Color NewChannelColor { get {return _newChannelColor; } set {_newChannelColor = value; } }
	public bool DoLiveUpdate {get { return _doLiveUpdate; } set { _doLiveUpdate = value; }}
	public bool SnapToGrid {get { return _snapToGrid; } set { _snapToGrid = value; }}
	public bool ShowGrid {get { return _showGrid; } set { _showGrid = value; }}
	public int GridHSpacing {get { return _gridHSpacing; } set { _gridHSpacing = value; }}
	public int GridVSpacing {get { return _gridVSpacing; } set { _gridVSpacing = value; }}
	public Color GridLinesColor {get { return _gridLinesColor; } set { _gridLinesColor = value; }}
	public bool LockAspectRatio {get { return _lockAspectRatio; } set { _lockAspectRatio = value; }}
	public string SaveFolder {get { return _saveFolder; } set { _saveFolder= value; }}
	public Color VideoWallBackColor {get { return _videoWallBackColor; } set { _videoWallBackColor= value; }}
	public bool ClearUnusedEvents {get { return _clearUnusedEvents; } set { _clearUnusedEvents = value; }}
	public bool CreateChannelPerEvent {get { return _createChannelPerEvent; } set { _createChannelPerEvent = value; }}
	public bool ConfirmBuildPreset {get { return _confirmBuildPreset; } set { _confirmBuildPreset = value; }}
	public int PresetRowsColumnsRows {get { return _presetRowsColumnsRows; } set { _presetRowsColumnsRows = value; }}
	public int PresetRowsColumnsColumns {get { return _presetRowsColumnsColumns; } set { _presetRowsColumnsColumns = value; }}
	public int PresetFullHeightColumnsColumns {get { return _presetFullHeightColumnsColumns; } set { _presetFullHeightColumnsColumns = value; }}
	public int PresetFullWidthRowsRows {get { return _presetFullWidthRowsRows; } set { _presetFullWidthRowsRows = value; }}
	public string PresetPIPPosition {get { return _presetPIPPosition; } set { _presetPIPPosition= value; }}
	public BorderType NewChannelBorderType {get { return _newChannelBorderType; } set { _newChannelBorderType = value; }}
	public decimal NewChannelBorderSize {get { return _newChannelBorderSize; } set { _newChannelBorderSize = value; }}
	public Color NewChannelBorderColor {get { return _newChannelBorderColor; } set { _newChannelBorderColor = value; }}
	public int NewChannelBorderAlpha { get {return _newChannelBorderAlpha; } set {_newChannelBorderAlpha = value; }}
	public decimal NewChannelBorderBevelAngle {get { return _newChannelBorderBevelAngle; } set { _newChannelBorderBevelAngle = value; }}
	public bool ShowChannelInfo {get { return _showChannelInfo; } set { _showChannelInfo = value; }}

	/// <summary>
	/// Assigns every field in turn. With defaults true, each typed helper returns its literal
	/// fallback without reading storage, so GridHSpacing becomes 10 whatever is stored. With
	/// defaults false, stored text wins wherever it parses. Nothing is written back here, so call
	/// SaveSettings to persist a reset.
	/// </summary>
	public void LoadSettings(bool defaults)
	{
		// Passes false instead of defaults, so the license key is always read from storage, even
		// when resetting to defaults.
		_licenseKey = LoadString("", "", false);
		Registration.ValidateLicenseKeyMNH(_licenseKey);
		_pgLabelWidth = LoadInt("PgLabelWidth", 100, defaults);
		_snapToGrid = LoadBool("SnapToGrid", false, defaults);
		_showGrid = LoadBool("ShowGrid", false, defaults);
		_gridHSpacing = LoadInt("GridHSpacing", 10, defaults);
		_gridVSpacing = LoadInt("GridVSpacing", 10, defaults);
		_gridLinesColor = LoadColor("GridLinesColor", ColorTranslator.FromHtml("#C0C0C0"), defaults);
		_showChannelInfo = LoadBool("ShowChannelInfo", true, defaults);
		_newChannelColor = LoadColor("NewChannelColor", ColorTranslator.FromHtml("#BDC9D3"), defaults);
		// LoadEnum returns object, hence the cast; its fallback is a BorderType, so the cast holds
		// whether parsing succeeds or falls back.
		_newChannelBorderType = (BorderType)LoadEnum(typeof(BorderType), "NewChannelBorderType", BorderType.None, defaults);
		_newChannelBorderColor = LoadColor("NewChannelBorderColor", ColorTranslator.FromHtml("#FFFFFF"), defaults);
		_newChannelBorderSize = LoadDecimal("NewChannelBorderSize", 0, defaults);
		_newChannelBorderAlpha = LoadInt("NewChannelBorderAlpha", 255, defaults);
		_newChannelBorderBevelAngle = LoadDecimal("NewChannelBorderBevelAngle", 325, defaults);
		_lockAspectRatio = LoadBool("LockAspectRatio", true, defaults);
		// The fallback is a subfolder of the user's Personal folder. Because LoadString treats an
		// empty stored value as missing, saving an empty SaveFolder brings this path back on the
		// next load.
		_saveFolder = LoadString("SaveFolder", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),"GarteRo\\VideoWall"), defaults);
		// The stored name is LiveUpdate, not the property name; SaveSettings uses the same name,
		// and both must change together.
		_doLiveUpdate = LoadBool("LiveUpdate", true, defaults);
		_clearUnusedEvents = LoadBool("ClearUnusedEvents", true, defaults);
		_createChannelPerEvent = LoadBool("CreateChannelPerEvent", true, defaults);
		_confirmBuildPreset = LoadBool("ConfirmBuildPreset", true, defaults);
		// This is stored as BackgroundColor, which is the same name SaveSettings writes for
		// VideoWallBackColor.
		_videoWallBackColor = LoadColor("BackgroundColor", ColorTranslator.FromHtml("#FFE4B5"), defaults);
		_presetRowsColumnsRows = LoadInt("PresetRowsColumnsRows", 2, defaults);
		_presetRowsColumnsColumns = LoadInt("PresetRowsColumnsColumns", 2, defaults);
		_presetFullHeightColumnsColumns = LoadInt("PresetFullHeightColumnsColumns", 3, defaults);
		_presetFullWidthRowsRows = LoadInt("PresetFullWidthRowsRows", 3, defaults);
		_presetPIPPosition = LoadString("PresetPIPPosition", "Bottom Right", defaults);
	}
	
	/// <summary>
	/// Writes each value in the text form its Load helper parses: numbers via ToString, colors via
	/// ColorTranslator.ToHtml, enums by name, and booleans as 1 or 0 through SaveBool. Names must
	/// match those in LoadSettings exactly, or a saved value is never read back and its fallback is
	/// used instead.
	/// </summary>
	public void SaveSettings()
	{
		// The key comes from Registration, not from _licenseKey, and is stored under the same name
		// that LoadSettings reads it from.
		RegistryHelper.SaveSetting(company,product,"",Registration.GetLicenseKeyMNH());
		RegistryHelper.SaveSetting(company,product, "PgLabelWidth", _pgLabelWidth.ToString());
		SaveBool("SnapToGrid", _snapToGrid);
	  SaveBool("ShowGrid", _showGrid);
		RegistryHelper.SaveSetting(company,product, "GridHSpacing", _gridHSpacing.ToString());
		RegistryHelper.SaveSetting(company,product, "GridVSpacing", _gridVSpacing.ToString());
		RegistryHelper.SaveSetting(company,product, "GridLinesColor", ColorTranslator.ToHtml(_gridLinesColor));
		SaveBool("ShowChannelInfo", _showChannelInfo);
		RegistryHelper.SaveSetting(company,product, "NewChannelColor", ColorTranslator.ToHtml(_newChannelColor));
		RegistryHelper.SaveSetting(company,product, "NewChannelBorderType", _newChannelBorderType.ToString());
		// decimal.ToString and Convert.ToDecimal both use the current culture, so a value such as
		// 2.5 round-trips only while the culture's decimal separator stays the same.
		RegistryHelper.SaveSetting(company,product, "NewChannelBorderSize", _newChannelBorderSize.ToString());
		RegistryHelper.SaveSetting(company,product, "NewChannelBorderColor", ColorTranslator.ToHtml(_newChannelBorderColor));
		RegistryHelper.SaveSetting(company,product, "NewChannelBorderAlpha", _newChannelBorderAlpha.ToString());
		RegistryHelper.SaveSetting(company,product, "NewChannelBorderBevelAngle", _newChannelBorderBevelAngle.ToString());
		SaveBool("LockAspectRatio", _lockAspectRatio);
		RegistryHelper.SaveSetting(company,product, "SaveFolder", _saveFolder);
		SaveBool("LiveUpdate", _doLiveUpdate);
		SaveBool("ClearUnusedEvents", _clearUnusedEvents);
		SaveBool("CreateChannelPerEvent", _createChannelPerEvent);
		SaveBool("ConfirmBuildPreset", _confirmBuildPreset);
		RegistryHelper.SaveSetting(company, product, "BackgroundColor", ColorTranslator.ToHtml(_videoWallBackColor));
		RegistryHelper.SaveSetting(company,product, "PresetRowsColumnsRows", _presetRowsColumnsRows.ToString());
		RegistryHelper.SaveSetting(company,product, "PresetRowsColumnsColumns", _presetRowsColumnsColumns.ToString());
		RegistryHelper.SaveSetting(company,product, "PresetFullHeightColumnsColumns", _presetFullHeightColumnsColumns.ToString());
		RegistryHelper.SaveSetting(company,product, "PresetFullWidthRowsRows", _presetFullWidthRowsRows.ToString());
		RegistryHelper.SaveSetting(company,product, "PresetPIPPosition", _presetPIPPosition);
	}
	
	/// <summary>
	/// Parses stored text as a member of the given enum type. Enum.Parse throws on an empty or
	/// unknown name, and the catch turns that into the fallback.
	/// </summary>
	object LoadEnum(Type type, string key, object defaultValue, bool defaults)
	{
		object result = defaultValue;
		if (!defaults)
		{
			string regValue = RegistryHelper.GetSetting(company, product, key, "");
			try
			{
				result = Enum.Parse(type,regValue);
			}
			catch
			{
				result = defaultValue;
			}
		}

		return result;
	}
	/// <summary>
	/// Returns defaultValue when defaults is true or when Convert.ToInt32 throws, as it does for
	/// non-numeric or out-of-range text. For example, stored "12" gives 12, while stored "abc"
	/// gives the fallback.
	/// </summary>
	int LoadInt(string key, int defaultValue, bool defaults)
	{
		int result = defaultValue;
		if (!defaults)
		{
			string regValue = RegistryHelper.GetSetting(company, product, key, "");
			try
			{
				result = Convert.ToInt32(regValue);
			}
			catch
			{
				result = defaultValue;
			}
		}

		return result;
	}

	/// <summary>
	/// Reads the 1 or 0 written by SaveBool, using only string comparisons, so it needs no try
	/// block.
	/// </summary>
	bool LoadBool(string key, bool defaultValue, bool defaults)
	{
		bool result = defaultValue;
		if (!defaults)
		{
			string regValue = RegistryHelper.GetSetting(company, product, key, "");
			// Stored "1" gives true, "0" gives false, and any other text, including an empty
			// value, keeps defaultValue. For example, with defaultValue true and nothing stored,
			// false || (true && true) is true.
			result = (regValue == "1") || (regValue != "0" && defaultValue);
		}
		return result;
	}

	/// <summary>
	/// Follows the same pattern as LoadInt, using Convert.ToDecimal; unparsable text, including an
	/// empty value, falls back to defaultValue.
	/// </summary>
	decimal LoadDecimal(string key, decimal defaultValue, bool defaults)
	{
		decimal result = defaultValue;
		if (!defaults)
		{
			string regValue = RegistryHelper.GetSetting(company, product, key, "");
			try
			{
				result = Convert.ToDecimal(regValue);
			}
			catch
			{
				result = defaultValue;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the stored text unless it is empty, so an empty string is never loaded for a key
	/// whose fallback is non-empty.
	/// </summary>
	string LoadString(string key, string defaultValue, bool defaults)
	{
		string result = defaultValue;
		if (!defaults)
		{
			string regValue = RegistryHelper.GetSetting(company, product, key, "");
			if (regValue != "")
			{
				try
				{
					result = Convert.ToString(regValue);
				}
				catch
				{
					result = defaultValue;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Parses an HTML color string, the form that ColorTranslator.ToHtml writes in SaveSettings;
	/// empty or unparsable text returns defaultValue.
	/// </summary>
	Color LoadColor(string key, Color defaultValue, bool defaults)
	{
		Color result = defaultValue;
		if (!defaults)
		{
			string regValue = RegistryHelper.GetSetting(company, product, key, "");
			if (regValue != "")
			{
				try
				{
					result = ColorTranslator.FromHtml(regValue);
				}
				catch
				{
					result = defaultValue;
				}
			}
			else
				result = defaultValue;
		}
		return result;
	}

	/// <summary>
	/// Writes true as 1 and false as 0, the only two values that LoadBool treats as explicit
	/// settings.
	/// </summary>
	void SaveBool(string key, bool value)
	{
		string regValue = value ? "1" : "0";
		RegistryHelper.SaveSetting(company, product, key, regValue);
	}
}
