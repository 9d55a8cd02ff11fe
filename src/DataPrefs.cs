/*
 * Holds the mute flags and a map from each INPUT_TYPE to its key, mouse and controller binding,
 * rebuilding them from a SaveDataPrefs and turning them back into one. Each binding is kept in the
 * save object as one string made by WMFileUtils.serialize from a SaveDataInput and read back with
 * the matching deserialize call. setInput is the only writer of the map, so a type that appears
 * twice in saved input keeps its last binding.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataPrefs
{
    public bool muteSfx { get; set; }
    public bool muteMusic { get; set; }

    private Dictionary<INPUT_TYPE, InputData> _inputData;

    public DataPrefs(SaveDataPrefs pSaveData)
    {
        _inputData = new Dictionary<INPUT_TYPE, InputData>();
        // A null save leaves both mute flags false and the map empty.
        if (pSaveData != null)
        {
            muteSfx = pSaveData.muteSfx;
            muteMusic = pSaveData.muteMusic;
            for (int i = 0; i < pSaveData.input.Count; i++)
            {
                SaveDataInput tInputData = WMFileUtils.deserialize<SaveDataInput>(pSaveData.input[i], false) as SaveDataInput;
                setInput(tInputData.inputType, tInputData.key, tInputData.mouse, tInputData.controller);
                tInputData.dispose();
            }
        }
    }

    /// <summary>
    /// After this the map is null, so every method that reads or writes bindings throws
    /// NullReferenceException.
    /// </summary>
    public void dispose()
    {
        _inputData = null;
    }

    public SaveDataPrefs serlializeableData()
    {
        SaveDataPrefs tData = new SaveDataPrefs();
        tData.muteSfx = muteSfx;
        tData.muteMusic = muteMusic;

        foreach (INPUT_TYPE key in _inputData.Keys)
        {
            InputData tInputData = _inputData[key];
            SaveDataInput tDataInput = new SaveDataInput();
            tDataInput.inputType = key;
            tDataInput.key = tInputData.key;
            tDataInput.mouse = tInputData.mouse;
            tDataInput.controller = tInputData.controller;

            tData.input.Add(WMFileUtils.serialize<SaveDataInput>(tDataInput, false));
            tDataInput.dispose();
            tDataInput = null;
        }

        return tData;
    }

    public bool hasInput(INPUT_TYPE pType)
    {
        return _inputData.ContainsKey(pType);
    }

    /// <summary>
    /// Throws KeyNotFoundException for an unbound type, so check hasInput first; InputData is a
    /// struct, so changes to the returned value do not reach the map.
    /// </summary>
    public InputData getInput(INPUT_TYPE pType)
    {
        return _inputData[pType];
    }

    public void setInput(INPUT_TYPE pType, InControl.Key pKey, InControl.Mouse pMouse, InControl.InputControlType pController)
    {
        InputData tData = new InputData(pKey, pMouse, pController);

        if (!_inputData.ContainsKey(pType))
        {
            _inputData.Add(pType, tData);
        }
        else
        {
            _inputData[pType] = tData;
        }
    }
}

public struct InputData
{
    public InControl.Key key;
    public InControl.Mouse mouse;
    public InControl.InputControlType controller;

    public InputData(InControl.Key pKey, InControl.Mouse pMouse, InControl.InputControlType pController)
    {
        key = pKey;
        mouse = pMouse;
        controller = pController;
    }
}
