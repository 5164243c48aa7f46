/*
 * Defines one challenge: its costs, mission, side, enabled difficulties and references to
 * challenge-type rules, plus the scoring that turns base points into event points. Read and Write
 * move the fields to and from a Thrift protocol by field ID. premiumChampionCopies is the only
 * optional field, and the Isset flag raised by its property decides whether Write emits it. The
 * resolved rule objects in challengeTypesDM are not serialized; GetChallengeTypeDM searches them
 * by type. The static GetPoints overloads combine the base value with event control variables, the
 * player's current tower level, a frenzy multiplier and an elite hero bonus, all read from global
 * state at call time.
 */
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;

[System.Serializable]
public class ChallengeDM : TAbstractBase, TBase, ILocalizedName
{
    public string id;
    public int ticketCost;
    public int boostCost;
    public string missionId;
    public ForceSide forceSide;
    /// <summary>
    /// Serialized as field 6, with each element read and written as its own nested struct.
    /// </summary>
    public ChallengeTypeReferenceDM[] challengeTypeReferencesDM;
    public int points;
    public int weight;
    public bool easyEnabled;
    public bool mediumEnabled;
    public bool hardEnabled;
    /// <summary>
    /// Backing value for premiumChampionCopies. Assign through the property so the Isset flag is
    /// raised; otherwise Write leaves field 12 out.
    /// </summary>
    private int _premiumChampionCopies;

    /// <summary>
    /// Read and Write neither fill nor emit this list. GetChallengeTypeDM searches it by runtime
    /// type.
    /// </summary>
    public List<ChallengeTypeDM> challengeTypesDM;

    /// <summary>
    /// Records which optional fields have been assigned; only premiumChampionCopies is tracked.
    /// </summary>
    public Isset __isset;

    public ChallengeDM ()
    {}

    /// <summary>
    /// Sets every serialized field except premiumChampionCopies. An object built here writes no
    /// field 12 until that property is assigned.
    /// </summary>
    public ChallengeDM (string id,
                        int ticketCost,
                        int boostCost,
                        string missionId,
                        ForceSide forceSide,
                        ChallengeTypeReferenceDM[] challengeTypeReferencesDM,
                        int points,
                        int weight,
                        bool easyEnabled,
                        bool mediumEnabled,
                        bool hardEnabled)
        : this()
    {
        this.id = id;
        this.ticketCost = ticketCost;
        this.boostCost = boostCost;
        this.missionId = missionId;
        this.forceSide = forceSide;
        this.challengeTypeReferencesDM = challengeTypeReferencesDM;
        this.points = points;
        this.weight = weight;
        this.easyEnabled = easyEnabled;
        this.mediumEnabled = mediumEnabled;
        this.hardEnabled = hardEnabled;
    }

    public string name { get { return Singleton<AppLocalization>.instance.Get(id + "_name"); } }

    public string description { get { return Singleton<AppLocalization>.instance.Get(id + "_description"); } }

    public int premiumChampionCopies
    {
        get { return _premiumChampionCopies; }
        set
        {
            // The flag is raised on every assignment, including a value of 0, and that is what
            // makes Write emit field 12. Read also assigns through this setter, so a received
            // field 12 is written back out.
            __isset.premiumChampionCopies = true;
            _premiumChampionCopies = value;
        }
    }

    /// <summary>
    /// Returns the first entry whose runtime type is T or derives from it. default(T) is null
    /// because T is constrained to a class, so a null list or no match yields null. With entries
    /// [NoHeroes, DefensePoints], a call for DefensePointsChallengeTypeDM skips the first and
    /// returns the second.
    /// </summary>
    public T GetChallengeTypeDM<T> () where T : ChallengeTypeDM
    {
        var result = default(T);

        if (challengeTypesDM == null)
        {
            return result;
        }

        foreach (var challengeTypeDM in challengeTypesDM)
        {
            if (!(challengeTypeDM is T))
            {
                continue;
            }

            result = challengeTypeDM as T;
            break;
        }

        return result;
    }

    /// <summary>
    /// Maps an integer difficulty onto the enum: 2 is EASY, 3 is MEDIUM and 4 is HARD. Any other
    /// value, 0 or 7 for instance, falls back to MEDIUM before delegating.
    /// </summary>
    public static float GetPoints(int basePoints,
                                  int difficulty,
                                  bool specialWave,
                                  float frenzyMult,
                                  bool elite)
    {
        ChallengeDifficulty difficultyEnum;
        switch (difficulty)
        {
            case 2:
                difficultyEnum = ChallengeDifficulty.EASY;
                break;
            case 3:
                difficultyEnum = ChallengeDifficulty.MEDIUM;
                break;
            case 4:
                difficultyEnum = ChallengeDifficulty.HARD;
                break;
            default:
                difficultyEnum = ChallengeDifficulty.MEDIUM;
                break;
        }
        return GetPoints(basePoints, difficultyEnum, specialWave, frenzyMult, elite);
    }

    /// <summary>
    /// Needs ClientDataModel.current and the user profile to be loaded, since it reads event
    /// control variables and the tower for the profile's current side. The special-wave bonus is
    /// added before any multiplier, so every later factor scales it too.
    /// </summary>
    public static float GetPoints(int basePoints,
                                    ChallengeDifficulty difficulty,
                                    bool specialWave = false,
                                    float frenzyMult = 0f,
                                    bool elite = false)
    {
        EventControlVarsDM eventControlVarsDM = ClientDataModel.current.eventControlVarsDM;
        UserProfile userProfile = Singleton<UserProfileManager>.instance.userProfile;
        // This is the base tower level used to look up the difficulty multiplier; easy and hard
        // shift it before the lookup.
        int towerLevel = userProfile.towers[userProfile.currentSide].level;

        float points = 1f * basePoints;
        if (specialWave)
        {
            points += eventControlVarsDM.specialWaveEPValue;
        }
        switch (difficulty)
        {
            case ChallengeDifficulty.EASY:
            {
                points *= eventControlVarsDM.easyChallengeEPMultiplier;
                // Easy lowers the level but clamps it at 1, so level 3 with a difference of 5
                // gives 1, not -2.
                towerLevel = UnityEngine.Mathf.Max(1, towerLevel-eventControlVarsDM.easyChallengeTowerLevelDiff);
                break;
            }
            case ChallengeDifficulty.MEDIUM:
            // Medium and any unlisted enum value share the normal multiplier and leave the tower
            // level unchanged.
            default:
            {
                points *= eventControlVarsDM.normalChallengeEPMultiplier;
                break;
            }
            case ChallengeDifficulty.HARD:
            {
                points *= eventControlVarsDM.hardChallengeEPMultiplier;
                // Hard raises the level with no upper clamp. If the raised level has no table
                // entry, the table multiplier below is skipped.
                towerLevel += eventControlVarsDM.hardChallengeTowerLevelDiff;
                break;
            }
        }

        EventPointsDifficultyMultiplierDM epMulti;
        // Worked example: base 100 plus a special wave value of 20 gives 120. A hard multiplier of
        // 1.5 gives 180. Tower level 5 plus a hard difference of 2 looks up level 7, and a table
        // multiplier of 1.2 gives 216. A frenzy of 2 then gives 432. A missing level leaves the
        // points as they are.
        if (ClientDataModel.current.eventPointsDifficultyMultipliersDM.TryGetValue(towerLevel, out epMulti))
        {
            points *= epMulti.multiplier;
        }

        // A zero or negative frenzyMult, including the default 0, means no frenzy scaling rather
        // than zeroing the points.
        if (frenzyMult > 0f)
        {
            points *= frenzyMult;
        }
        if(elite)
        {
            points *= GetEliteEPMultiplier();
        }
        return points;
    }

    public static float GetEliteEPMultiplier()
    {
        // Finds the first owned hero whose heroId equals the event manager's heroOfferId; the
        // offer id is read again for each hero compared.
        HeroInstance heroInstance = Singleton<UserProfileManager>.instance.userProfile.heroes.Values.Where(h => (h.heroId == Singleton<SWTDEventManager>.instance.heroOfferId)).FirstOrDefault();
        if (heroInstance == null)
            return 1f;

        EliteEPMultiplierDM eliteEPMultDM;
        // Keyed by the hero's upgradeLevel: a hero at level 3 with a table entry of 1.5 returns
        // 1.5. No matching hero, or no entry for its level, returns 1, which leaves the points
        // unchanged.
        if (ClientDataModel.current.eliteEPMultiplierDM.TryGetValue(heroInstance.upgradeLevel, out eliteEPMultDM))
        {
            return eliteEPMultDM.multiplier;
        }

        return 1f;
    }

    /// <summary>
    /// Each case checks the wire type first. A mismatch or an unknown field ID is skipped and the
    /// field keeps its current value, so a partial struct overwrites only the fields it carries.
    /// </summary>
    public void Read (TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }

            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.String)
                        id = iprot.ReadString();
                    else
                        TProtocolUtil.Skip(iprot, field.Type);
                    break;
                case 2:
                    if (field.Type == TType.I32)
                        ticketCost = iprot.ReadI32();
                    else
                        TProtocolUtil.Skip(iprot, field.Type);
                    break;
                case 3:
                    if (field.Type == TType.I32)
                        boostCost = iprot.ReadI32();
                    else
                        TProtocolUtil.Skip(iprot, field.Type);
                    break;
                case 4:
                    if (field.Type == TType.String)
                        missionId = iprot.ReadString();
                    else
                        TProtocolUtil.Skip(iprot, field.Type);
                    break;
                case 5:
                    if (field.Type == TType.I32)
                        forceSide = (ForceSide)iprot.ReadI32();
                    else
                        TProtocolUtil.Skip(iprot, field.Type);
                    break;
                case 6:
                    if (field.Type == TType.List)
                    {
                        TList list = iprot.ReadListBegin();
                        challengeTypeReferencesDM = new ChallengeTypeReferenceDM[list.Count];
                        for (int i = 0; i < list.Count; i++)
                        {
                            // Each reference is created and then reads its own nested struct from
                            // the same protocol, consuming its bytes before the next element
                            // starts.
                            challengeTypeReferencesDM[i] = new ChallengeTypeReferenceDM();
                            challengeTypeReferencesDM[i].Read(iprot);
                        }
                        iprot.ReadListEnd();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I32)
                        points = iprot.ReadI32();
                    else
                        TProtocolUtil.Skip(iprot, field.Type);
                    break;
                case 8:
                    if (field.Type == TType.I32)
                        weight = iprot.ReadI32();
                    else
                        TProtocolUtil.Skip(iprot, field.Type);
                    break;
                case 9:
                    if (field.Type == TType.Bool)
                        easyEnabled = iprot.ReadBool();
                    else
                        TProtocolUtil.Skip(iprot, field.Type);
                    break;
                case 10:
                    if (field.Type == TType.Bool)
                        mediumEnabled = iprot.ReadBool();
                    else
                        TProtocolUtil.Skip(iprot, field.Type);
                    break;
                case 11:
                    if (field.Type == TType.Bool)
                        hardEnabled = iprot.ReadBool();
                    else
                        TProtocolUtil.Skip(iprot, field.Type);
                    break;
                case 12:
                    // Assigned through the property rather than the backing field, so the Isset
                    // flag is raised and Write will emit field 12 again.
                    if (field.Type == TType.I32)
                        premiumChampionCopies = iprot.ReadI32();
                    else
                        TProtocolUtil.Skip(iprot, field.Type);
                    break;
                default:
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Every field except 12 is always written. Null id or missionId values are passed to the
    /// protocol as they are, and a null challengeTypeReferencesDM is written as an empty list.
    /// </summary>
    public void Write (TProtocol oprot)
    {
        oprot.WriteStructBegin(new TStruct("ChallengeDM"));
        TField field = new TField();

        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(id);
        oprot.WriteFieldEnd();

        field.Name = "ticketCost";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ticketCost);
        oprot.WriteFieldEnd();

        field.Name = "boostCost";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(boostCost);
        oprot.WriteFieldEnd();

        field.Name = "missionId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(missionId);
        oprot.WriteFieldEnd();

        field.Name = "forceSide";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)forceSide);
        oprot.WriteFieldEnd();

        field.Name = "challengeTypeReferencesDM";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        var references = challengeTypeReferencesDM ?? new ChallengeTypeReferenceDM[0];
        oprot.WriteListBegin(new TList(TType.Struct, references.Length));
        foreach (var reference in references)
        {
            reference.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();

        field.Name = "points";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(points);
        oprot.WriteFieldEnd();

        field.Name = "weight";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(weight);
        oprot.WriteFieldEnd();

        field.Name = "easyEnabled";
        field.Type = TType.Bool;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(easyEnabled);
        oprot.WriteFieldEnd();

        field.Name = "mediumEnabled";
        field.Type = TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(mediumEnabled);
        oprot.WriteFieldEnd();

        field.Name = "hardEnabled";
        field.Type = TType.Bool;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(hardEnabled);
        oprot.WriteFieldEnd();

        if (__isset.premiumChampionCopies)
        {
            field.Name = "premiumChampionCopies";
            field.Type = TType.I32;
            field.ID = 12;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(premiumChampionCopies);
            oprot.WriteFieldEnd();
        }

        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// A value type, so a new ChallengeDM starts with every flag false.
    /// </summary>
    [System.Serializable]
    public struct Isset
    {
        public bool premiumChampionCopies;
    }
}
