/*
 * Keeps the background and effect volumes, read from ObscuredPrefs with defaults of 0.3 and 1.0
 * when the object is made. It plays the button clip at the effect volume on an AudioSource that is
 * made on the first press.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Background and effect volumes, kept in the preferences, and the button sound.
/// </summary>
public class SoundMgr
{
    private float m_bgmVolume = ObscuredPrefs.GetFloat("bgm_volume", 0.3f);
    private float m_effectVolume = ObscuredPrefs.GetFloat("effect_volume", 1.0f);

    private AudioSource m_effectSource;

    public float getEffectSoundVolume { get { return m_effectVolume; } }

    //----------------------------------------------------------------
    public void SetBgmVolume(float _volume, bool _isSave)
    {
        m_bgmVolume = _volume;

        // When _isSave is false the volume changes only in memory, and a SoundMgr made later would
        // read the last saved value instead.
        if (_isSave)
        {
            ObscuredPrefs.SetFloat("bgm_volume", m_bgmVolume);
            ObscuredPrefs.Save();
        }
    }

    public void SetEffectSoundVolume(float _volume, bool _isSave)
    {
        m_effectVolume = _volume;

        if (_isSave)
        {
            ObscuredPrefs.SetFloat("effect_volume", m_effectVolume);
            ObscuredPrefs.Save();
        }
    }

    //----------------------------------------------------------------
    public void PlayBtnSound()
    {
        if (null == m_effectSource)
            m_effectSource = new GameObject("SoundMgr").AddComponent<AudioSource>();

        // The clip is loaded from Resources again on every press.
        m_effectSource.PlayOneShot(Resources.Load<AudioClip>("sound/btn"), m_effectVolume);
    }
}
