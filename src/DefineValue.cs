/// <summary>
/// Indexes into the enemy sound lists: SoundEffectEnemy.clips and VoiceEnemy.lstvoice.
/// </summary>
public class DefineValue
{
    public enum eNameSEnemy
    {
        SE_BOSS_SKILL,
        SE_BOSS_ATTACK,
        SE_BOSS2_ATTACK,
        SE_BOSS3_ATTACK,
    }

    public enum eNameVoiceUnit
    {
        VOICE_BOSS_ATTACK,
    }
}
