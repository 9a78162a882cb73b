/*
 * Pairs a skill ID with its level, stored in EncryptionMenoryCode wrappers by the constructor and
 * read back as int and short; neither can change afterwards.
 */
using UnityEngine;

public class SkillData
{
    private EncryptionMenoryCode.EncryInt _skillId = 0;
    private EncryptionMenoryCode.EncryInt16 _skillLevel = 0;

    public SkillData(int skillId, short level)
    {
        _skillId = skillId;
        _skillLevel = level;
    }

    public int skillId
    {
        get { return (int)_skillId; }
    }

    public short skillLevel
    {
        get { return (short)_skillLevel; }
    }

}
