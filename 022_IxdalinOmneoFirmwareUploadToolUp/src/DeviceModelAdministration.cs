/*
 * Maps device model names to sets of numeric model IDs, with one leading ID per name, and keeps
 * three dictionaries (name to IDs, ID to name, name to leading ID) in step under one lock.
 * AddDeviceModel registers a name or confirms an identical earlier registration. GetModelNameById
 * records a placeholder entry for any unknown ID, and a later AddDeviceModel with a file version
 * above 2 can replace it. The lookups read the same maps, and Clear empties all three together.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Ixdalin.Omneo.FirmwareUploadTool.Upload.Properties;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
  public class DeviceModelAdministration
  {
    private readonly Dictionary<string, IList<ulong>> m_modelIdsByName;
    private readonly Dictionary<ulong, string> m_modelNamesById;
    private readonly Dictionary<string, ulong> m_leadingModelIds;
    private readonly object m_locker;

    public DeviceModelAdministration()
    {
      m_locker = new object();
      m_modelIdsByName = new Dictionary<string, IList<ulong>>();
      m_modelNamesById = new Dictionary<ulong, string>();
      m_leadingModelIds = new Dictionary<string, ulong>();
    }

    public bool AddDeviceModel(string modelName, ulong leadingModelId, ReadOnlyCollection<ulong> modelIds,
      short fileVersion)
    {
      if (modelIds is null)
        throw new ArgumentNullException(nameof(modelIds));

      var result = true;
      if (m_modelNamesById is not null && m_modelIdsByName is not null && m_leadingModelIds is not null &&
          !string.IsNullOrEmpty(modelName))
        lock (m_locker)
        {
          // With a file version above 2, a listed ID is freed when it maps to an entry that holds
          // only that one ID, whose name starts with "Model " and that has a leading ID, such as
          // one created by GetModelNameById. The real model can then claim it.
          if (fileVersion > 2)
            foreach (var modelId in modelIds)
              if (m_modelNamesById.TryGetValue(modelId, out var name) && name.StartsWith("Model ", StringComparison.OrdinalIgnoreCase) &&
                m_modelIdsByName[m_modelNamesById[modelId]].Count == 1 && m_leadingModelIds.TryGetValue(m_modelNamesById[modelId], out _))
              {
                var key = m_modelNamesById[modelId];
                m_modelNamesById.Remove(modelId);
                m_modelIdsByName.Remove(key);
                m_leadingModelIds.Remove(key);
              }

          // A new name is accepted only if neither it nor the leading ID is known and no other
          // listed ID is already taken; the leading ID need not be in modelIds. For example, on
          // empty maps ("A", 5, [5,6]) stores A→5, A→[5,6], 5→A and 6→A, and returns true.
          if (!m_leadingModelIds.ContainsKey(modelName) && !m_modelNamesById.ContainsKey(leadingModelId) &&
              !m_modelIdsByName.ContainsKey(modelName))
          {
            foreach (var modelId in modelIds)
              if (modelId != leadingModelId && m_modelNamesById.ContainsKey(modelId))
                result = false;

            if (result)
            {
              m_leadingModelIds.Add(modelName, leadingModelId);
              m_modelIdsByName.Add(modelName, modelIds);
              foreach (var modelId in modelIds)
                m_modelNamesById.Add(modelId, modelName);
            }
          }
          else
          {
            // A repeat registration succeeds only with the same number of IDs, each already mapped
            // to this name: repeating ("A", 5, [5,6]) returns true, while ("A", 5, [5,7]) returns
            // false.
            if (m_leadingModelIds.ContainsKey(modelName) && m_modelIdsByName.TryGetValue(modelName, out var knownModelIds))
            {
              if (modelIds.Count == knownModelIds.Count)
              {
                foreach (var modelId in modelIds)
                  if (!m_modelNamesById.TryGetValue(modelId, out var knownModelName) ||
                      !knownModelName.Equals(modelName, StringComparison.Ordinal))
                  {
                    result = false;
                    break;
                  }
              }
              else
                result = false;
            }
            else
            {
              result = false;
            }
          }
        }
      else
        result = false;

      return result;
    }

    public ulong GetLeadingModelIdByName(string modelName)
    {
      // Zero is returned for a null, empty or unknown name.
      ulong result = 0;
      if (m_leadingModelIds is not null && !string.IsNullOrEmpty(modelName))
        lock (m_locker)
        {
          // Falls back to the first stored ID when no leading ID is recorded for the name.
          if (!m_leadingModelIds.TryGetValue(modelName, out result) &&
              m_modelIdsByName.TryGetValue(modelName, out var modelIds) && modelIds is not null && modelIds.Count > 0)
            result = modelIds[0];
        }

      return result;
    }

    public string GetModelNameById(ulong modelId)
    {
      // An unknown ID gets the formatted resource text as its name and is recorded under it, so
      // later calls return the same text and ContainsModelId reports true.
      var result = string.Format(CultureInfo.CurrentCulture, Resources.Model, modelId);

      if (m_modelNamesById is not null)
        lock (m_locker)
        {
          if (m_modelNamesById.TryGetValue(modelId, out var modelName))
          {
            result = modelName;
          }
          else
          {
            var modelIdCollection = new List<ulong> { modelId };
            m_modelNamesById.Add(modelId, result);
            m_modelIdsByName.Add(result, modelIdCollection);
            m_leadingModelIds.Add(result, modelId);
          }
        }

      return result;
    }

    public ulong[] GetModelIdsByName(string modelName)
    {
      // Null is returned when the name is unknown.
      ulong[] result = null;
      if (m_modelIdsByName is not null)
        lock (m_locker)
        {
          if (m_modelIdsByName.TryGetValue(modelName, out var modelIds) && modelIds is not null)
          {
            // Puts the leading ID first, then the other stored IDs without duplicates; the nested
            // call re-enters the same lock on the same thread.
            var modelIdList = new List<ulong> { GetLeadingModelIdByName(modelName) };

            foreach (var modelId in modelIds)
              if (!modelIdList.Contains(modelId))
                modelIdList.Add(modelId);
            result = modelIdList.ToArray();
          }
        }

      return result;
    }

    public void Clear()
    {
      if (m_modelNamesById is not null && m_modelIdsByName is not null)
        lock (m_locker)
        {
          m_modelIdsByName.Clear();
          m_modelNamesById.Clear();
          m_leadingModelIds.Clear();
        }
    }

    public bool ContainsModelId(ulong modelId)
    {
      var result = false;
      if (m_modelNamesById is not null)
        lock (m_locker)
        {
          result = m_modelNamesById.ContainsKey(modelId);
        }

      return result;
    }
  }
}
