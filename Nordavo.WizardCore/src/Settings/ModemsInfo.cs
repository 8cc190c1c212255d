/*
 * Callers take the one instance from Default, set CredentialsForm, then call Init. Init walks the
 * stored modem list once. It gives each modem the form, loads a thumbnail image when its file
 * exists, groups model names under manufacturers and indexes modems by manufacturer and model
 * pair. It then builds a region table keyed by name, with nested tables for sub-regions. Init must
 * run only once, because a second run adds every pair to ModemsDictionary again and Add throws on
 * the duplicate key.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Nordavo.Configurator;

namespace Nordavo.WizardCore.Settings
{
  /// <summary>
  /// Holds the modem catalogue and region tree, kept as application-scoped settings, plus lookup tables
  /// built from them by Init.
  /// </summary>
  public class ModemsInfo : ApplicationSettingsBase
  {

    /// <summary>
    /// The lock and the lazily created instance support the double-checked creation in Default.
    /// </summary>
    static readonly object _syncObject = new object();

    static ModemsInfo _default;

    private readonly IDictionary<string, IList<string>> _manufacturers;
    /// <summary>
    /// Keys are built with DictionaryEntry, a struct compared by its field values, so a fresh entry
    /// built from the same manufacturer and model strings finds the modem.
    /// </summary>
    private readonly IDictionary<DictionaryEntry, Router> _modemsDictionary;

    public ICredentialsForm CredentialsForm;

    private IDictionary<string, RegionConfig> _regionConfigsDictionary;

    public static ModemsInfo Default
    {
      get
      {
        if (_default == null)
        {
          lock (_syncObject)
          {
            // The second check inside the lock stops two threads that both passed the first check
            // from each creating an instance.
            if (_default == null)
              _default = new ModemsInfo();
          }
        }
        return _default;
      }
    }

    public IDictionary<DictionaryEntry, Router> ModemsDictionary
    {
      get { return _modemsDictionary; }
    }

    public IDictionary<string, IList<string>> Manufacturers
    {
      get { return _manufacturers; }
    }

    public IDictionary<string, RegionConfig> RegionConfigsDictionary
    {
      get { return _regionConfigsDictionary; }
    }

    private ModemsInfo()
    {
      _manufacturers = new Dictionary<string, IList<string>>();
      _modemsDictionary = new Dictionary<DictionaryEntry, Router>();
      _regionConfigsDictionary = new Dictionary<string, RegionConfig>();
    }

    [ApplicationScopedSetting()]
    public Modems ModemInfoList
    {
      get
      {
        // A missing stored value is replaced with an empty list, so this getter does not return
        // null.
        if (this["ModemInfoList"] == null)
          this["ModemInfoList"] = new Modems();
        return (Modems) this["ModemInfoList"];
      }
    }

    [ApplicationScopedSetting()]
    public RegionsSettings RegionsSettings
    {
      get
      {
        if (this["RegionsSettings"]==null) 
          this["RegionsSettings"] = new RegionsSettings();
        return (RegionsSettings) this["RegionsSettings"];
      }
    }

    public void Init()
    {
      foreach (var item in ModemInfoList.ModemList)
      {
        // The form is copied onto each modem here, so CredentialsForm must be set before Init.
        item.CredentialsForm = CredentialsForm;
        if (File.Exists(item.Thumbnail))
          item.ThumbnailImage = Image.FromFile(item.Thumbnail);
        // Example: two modems from one manufacturer give one key whose list holds both model
        // names, in list order.
        if (_manufacturers.ContainsKey(item.Manufacturer))
          _manufacturers[item.Manufacturer].Add(item.ModelName);
        else
        {
          var mModels = new List<string>();
          mModels.Add(item.ModelName);
          _manufacturers.Add(item.Manufacturer, mModels);
        }

        // Add throws on a repeated manufacturer and model pair.
        _modemsDictionary.Add(new DictionaryEntry(item.Manufacturer, item.ModelName), item);
      }

      // This replaces the empty table from the constructor; no stored regions give an empty table.
      _regionConfigsDictionary = BuildRegionConfigsDictionary(RegionsSettings.RegionConfigsList ?? new List<RegionConfig>());
    }

    private static Dictionary<string, RegionConfig> BuildRegionConfigsDictionary(IEnumerable<RegionConfig> regionConfigList)
    {
      if (regionConfigList == null) throw new ArgumentNullException("regionConfigList");
      var dict = new Dictionary<string, RegionConfig>();

      foreach (var regionConfig in regionConfigList)
      {
        // Region names must be unique within one level, since Add throws on a repeat; the same
        // name may still appear under different parents.
        dict.Add(regionConfig.RegionName, regionConfig);
        // The recursion builds one table per level; a region with no sub-regions keeps its
        // SubRegionsDictionary unchanged.
        if (regionConfig.SubRegionsList != null && regionConfig.SubRegionsList.Count > 0)
          regionConfig.SubRegionsDictionary = BuildRegionConfigsDictionary(regionConfig.SubRegionsList);
      }

      return dict;
    }
  }
}
