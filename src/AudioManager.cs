/*
 * Binds the music and SFX sliders to two AudioMixer parameters and keeps their values in
 * save.json. Start loads the saved volumes, attaches the listeners and applies both volumes once.
 * Each later slider move sets the mixer and rewrites the save.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using System.IO;
public class AudioManager : MonoBehaviour
{
    public AudioMixer masterMixer;
    public Slider musicSlider;
    public Slider sfxSlider;
    void Start()
    {


        string jsonFilePath = Path.Combine(Application.persistentDataPath, "save.json");
        string json = File.ReadAllText(jsonFilePath);
        GameStart.GameData newdata = JsonUtility.FromJson<GameStart.GameData>(json);

        // The sliders are filled before the listeners are attached, so these assignments do not
        // trigger a save rewrite.
        musicSlider.value = newdata.music;
        sfxSlider.value = newdata.sf;

        musicSlider.onValueChanged.AddListener(SetMusicVolume);
        sfxSlider.onValueChanged.AddListener(SetSFXVolume);

        // 初始化音量
        SetMusicVolume(newdata.music);
        SetSFXVolume(newdata.sf);
    }

    /// <summary>
    /// Converts with 20·log10: 1 gives 0 dB, 0.5 about −6 dB, and anything at or below 0.0001 gives
    /// −80 dB, which also avoids log10 of 0. The save is reread so only music changes, and
    /// GameStart.xieHash runs after the write.
    /// </summary>
    public void SetMusicVolume(float volume)
    {
        // 把 0~1 的线性值转换成 dB（分贝）
        float dB = volume > 0.0001f
            ? 20f * Mathf.Log10(volume)
            : -80f; // -80dB 相当于几乎静音

        masterMixer.SetFloat("MusicVolume", dB);

        string jsonFilePath = Path.Combine(Application.persistentDataPath, "save.json");
        string json = File.ReadAllText(jsonFilePath);
        GameStart.GameData newdata = JsonUtility.FromJson<GameStart.GameData>(json);
        newdata.music = volume;
        json = JsonUtility.ToJson(newdata);
        File.WriteAllText(jsonFilePath, json);
        GameStart.xieHash();

    }

    /// <summary>
    /// Same conversion and save round trip, for SFXVolume and the sf field.
    /// </summary>
    public void SetSFXVolume(float volume)
    {
        float dB = volume > 0.0001f
            ? 20f * Mathf.Log10(volume)
            : -80f;

        masterMixer.SetFloat("SFXVolume", dB);

        string jsonFilePath = Path.Combine(Application.persistentDataPath, "save.json");
        string json = File.ReadAllText(jsonFilePath);
        GameStart.GameData newdata = JsonUtility.FromJson<GameStart.GameData>(json);
        newdata.sf = volume;
        json = JsonUtility.ToJson(newdata);
        File.WriteAllText(jsonFilePath, json);
        GameStart.xieHash();
    }
}
