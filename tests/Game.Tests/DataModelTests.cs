using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Checks that Thrift binary round trips keep every set value and every unset flag, that unknown
/// fields are skipped, and that PostProcess links the tables.
/// </summary>
public class DataModelTests
{
	/// Gives every table of the model that is still null an empty one, as a data file with no
	/// entries would (Write writes the required tables unconditionally).
	static void FillEmptyTables(ClientDataModel model, bool optionalToo)
	{
		const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
		foreach (FieldInfo field in typeof(ClientDataModel).GetFields(flags))
		{
			// Fields are always filled, and properties only with optionalToo. The first test
			// relies on promotionsDM staying null and unset.
			if (field.GetValue(model) == null && IsTable(field.FieldType))
			{
				field.SetValue(model, Activator.CreateInstance(field.FieldType));
			}
		}
		foreach (PropertyInfo property in typeof(ClientDataModel).GetProperties(flags))
		{
			// CanWrite is checked because SetValue on a get-only property throws.
			if (optionalToo && property.CanWrite && property.GetValue(model) == null && IsTable(property.PropertyType))
			{
				property.SetValue(model, Activator.CreateInstance(property.PropertyType));
			}
		}
	}

	static bool IsTable(Type type)
	{
		// Value-type members are never null, so they never get here. Strings and arrays have no
		// parameterless constructor for Activator, and abstract types cannot be created.
		return type != typeof(string) && !type.IsArray && !type.IsAbstract;
	}

	static T RoundTrip<T>(T message) where T : TBase, new()
	{
		return ThriftUtility.DeserializeBinary<T>(ThriftUtility.SerializeBinary(message), true);
	}

	[Fact]
	public void ClientDataModelKeepsEveryValueAndLeavesUnsetTablesUnset()
	{
		ClientDataModel model = new ClientDataModel();
		// With false, optional tables stay unset, so the asserts below can check that absence
		// survives the trip.
		FillEmptyTables(model, false);
		// missionIds is deliberately out of order, so the assert below shows that reading keeps
		// list order and sorts nothing.
		model.worldsDM["w1"] = new WorldDM { id = "w1", missionIds = new[] { "m2", "m1" }, starsRequired = 3, forceSide = ForceSide.DARK_SIDE };
		model.missionsDM["m1"] = new MissionDM { id = "m1", waveIds = new[] { "wave1" }, startingCoins = 250, twoStarsRatingCondition = 0.5f };
		model.heroesXPRequirementsDM["1"] = new HeroXPRequirementDM { cumulativeXP = 100 };
		model.assetBundlesDM[7] = new AssetBundleDM();
		model.localizationsDM["hello"] = new LocalizationDM { en = "Hello", fr = "Bonjour" };
		model.eventsDM = new Dictionary<string, SWTDEventDM> { { "e1", new SWTDEventDM() } };

		ClientDataModel back = RoundTrip(model);

		Assert.Equal(new[] { "m2", "m1" }, back.worldsDM["w1"].missionIds);
		Assert.Equal(ForceSide.DARK_SIDE, back.worldsDM["w1"].forceSide);
		Assert.Equal(3, back.worldsDM["w1"].starsRequired);
		Assert.Equal(250, back.missionsDM["m1"].startingCoins);
		Assert.Equal(0.5f, back.missionsDM["m1"].twoStarsRatingCondition);
		Assert.Equal(100, back.heroesXPRequirementsDM["1"].cumulativeXP);
		Assert.True(back.assetBundlesDM.ContainsKey(7));
		Assert.Equal("Bonjour", back.localizationsDM["hello"].fr);
		// A member never set comes back null, not empty.
		Assert.Null(back.localizationsDM["hello"].de);
		Assert.True(back.__isset.eventsDM);
		Assert.Single(back.eventsDM);
		// Optional tables that were never set stay absent on the other side.
		Assert.Null(back.promotionsDM);
		Assert.False(back.__isset.promotionsDM);
		// Identical bytes mean the copy writes no extra field and drops none, and its set flags
		// match the original's.
		Assert.Equal(ThriftUtility.SerializeBinary(model), ThriftUtility.SerializeBinary(back));
	}

	[Fact]
	public void ServerDataModelKeepsEveryValueAndLeavesUnsetTablesUnset()
	{
		ServerDataModel model = new ServerDataModel();
		model.missionsDM = new Dictionary<string, MissionDM> { { "m1", new MissionDM { id = "m1", defensePoints = 20 } } };
		// An enum key and a float key cover map keys that are not strings.
		model.relicRaritiesDM = new Dictionary<RelicRarity, RelicRarityDM> { { (RelicRarity)2, new RelicRarityDM() } };
		model.missionLivesPointsMultipliersDM = new Dictionary<float, MissionLivesPointsMultipliersDM> { { 0.5f, new MissionLivesPointsMultipliersDM() } };
		model.pushMessagesDM = new[] { new PushMessagesDM(), new PushMessagesDM() };
		model.eventsDM = new Dictionary<string, SWTDEventDM> { { "e1", new SWTDEventDM() } };

		ServerDataModel back = RoundTrip(model);

		Assert.Equal(20, back.missionsDM["m1"].defensePoints);
		Assert.True(back.relicRaritiesDM.ContainsKey((RelicRarity)2));
		Assert.True(back.missionLivesPointsMultipliersDM.ContainsKey(0.5f));
		Assert.Equal(2, back.pushMessagesDM.Length);
		Assert.True(back.__isset.eventsDM);
		Assert.Null(back.towersDM);
		Assert.Null(back.promoCodesDM);
		Assert.False(back.__isset.promoCodesDM);
		Assert.Equal(ThriftUtility.SerializeBinary(model), ThriftUtility.SerializeBinary(back));
	}

	[Fact]
	public void UserProfileKeepsEveryValueAndLeavesUnsetFieldsUnset()
	{
		UserProfile profile = new UserProfile();
		profile.basicUserData = new BasicUserData { _id = 42, name = "Pilot", rankPoints = 7, currentForceSide = ForceSide.LIGHT_SIDE };
		profile.currencies = new Dictionary<string, int> { { "softCurrency", 1200 }, { "hardCurrency", 5 } };
		profile.heroes = new Dictionary<string, HeroInstance> { { "h1", new HeroInstance { id = "h1", heroId = "hero_a", level = 4, xp = 300 } } };
		profile.missions = new Dictionary<string, MissionProgress> { { "m1", new MissionProgress { id = "m1", starsAmount = StarsAmount.THREE, score = 900 } } };
		profile.tutorialsViewed = new[] { "t1", "t2" };

		UserProfile back = RoundTrip(profile);

		Assert.Equal(42, back.basicUserData._id);
		Assert.Equal("Pilot", back.basicUserData.name);
		Assert.Equal(ForceSide.LIGHT_SIDE, back.basicUserData.currentForceSide);
		Assert.Equal(1200, back.currencies["softCurrency"]);
		Assert.Equal("hero_a", back.heroes["h1"].heroId);
		Assert.Equal(4, back.heroes["h1"].level);
		Assert.Equal(StarsAmount.THREE, back.missions["m1"].starsAmount);
		Assert.Equal(new[] { "t1", "t2" }, back.tutorialsViewed);
		Assert.Null(back.relics);
		Assert.False(back.__isset.relics);
		Assert.Null(back.promoCodesRedeemed);
		Assert.Equal(ThriftUtility.SerializeBinary(profile), ThriftUtility.SerializeBinary(back));
	}

	[Fact]
	public void FieldsTheReaderDoesNotKnowAreSkipped()
	{
		TMemoryBuffer buffer = new TMemoryBuffer();
		TBinaryProtocol oprot = new TBinaryProtocol(buffer);
		// In the binary protocol, struct begin writes nothing, so the bytes start straight with
		// the first field header.
		oprot.WriteStructBegin(new TStruct("MissionProgress"));
		// An unknown id carrying a nested struct, a map and a list, then a known id sent with the wrong type.
		oprot.WriteFieldBegin(new TField("future", TType.Struct, 99));
		// Write emits the inner fields and their stop, which completes the nested struct value of
		// field 99.
		new MissionProgress { id = "inner", score = 5 }.Write(oprot);
		oprot.WriteFieldBegin(new TField("futureMap", TType.Map, 98));
		oprot.WriteMapBegin(new TMap(TType.String, TType.List, 1));
		oprot.WriteString("k");
		oprot.WriteListBegin(new TList(TType.I64, 2));
		oprot.WriteI64(1);
		oprot.WriteI64(2);
		// Field 1 is the string id. Sent as I32, it has to be skipped by its type, or the reader
		// would misalign.
		oprot.WriteFieldBegin(new TField("id", TType.I32, 1));
		oprot.WriteI32(123);
		oprot.WriteFieldStop();
		byte[] unknownFirst = buffer.GetBuffer();
		// Take below drops only the final stop byte of the hand-written part. The known struct's
		// fields and its own stop then end the one struct.
		byte[] known = ThriftUtility.SerializeBinary(new MissionProgress { id = "m7", score = 77, difficulty = 2 });
		// The unknown fields go in front of the known ones, inside the same struct.
		byte[] bytes = unknownFirst.Take(unknownFirst.Length - 1).Concat(known).ToArray();

		MissionProgress read = ThriftUtility.DeserializeBinary<MissionProgress>(bytes, true);

		// "m7" proves the mismatched id 123 earlier in the stream was skipped and not kept.
		Assert.Equal("m7", read.id);
		Assert.Equal(77, read.score);
		Assert.Equal(2, read.difficulty);
	}

	[Fact]
	public void PostProcessJoinsTheCrossReferences()
	{
		ClientDataModel model = new ClientDataModel();
		// True gives PostProcess an empty table for every table the test leaves unfilled.
		FillEmptyTables(model, true);
		model.ammountsDM["a1"] = new AmountDM { id = "a1", value = 12f };
		model.assetDefsDM["fx"] = new AssetDefDM();
		model.effectsDM["e1"] = new EffectDM("e1", default(EffectType)) { assetDefId = "fx", amountIds = new[] { "a1" }, statusIds = new string[0] };
		// e2 has no assetDefId, so it exercises an effect without an asset next to e1, which has
		// one.
		model.effectsDM["e2"] = new EffectDM("e2", default(EffectType)) { amountIds = new[] { "a1" }, statusIds = new string[0] };
		model.statusesDM["s1"] = new StatusDM { id = "s1", effectId = "e2" };
		model.skillTriggersDM["t1"] = new SkillTriggerDM { amountIds = new[] { "a1" } };
		model.skillScopesDM["sc1"] = new SkillScopeDM { radius = 3f };
		model.skillsDM["k1"] = new SkillDM { id = "k1", effectIds = new[] { "e1" }, skillTriggerId = "t1", skillScopeId = "sc1" };
		// The listed order is the reverse of missionIndex (late is 2, early is 1). The assert
		// below expects early first after PostProcess.
		model.worldsDM["w1"] = new WorldDM { id = "w1", missionIds = new[] { "late", "early" } };
		model.missionsDM["late"] = new MissionDM { id = "late", missionIndex = 2 };
		model.missionsDM["early"] = new MissionDM { id = "early", missionIndex = 1 };
		model.heroesDM["hero_a"] = new HeroDM { id = "hero_a" };
		model.waveDialogsDM["d1"] = new WaveDialogDM { id = "d1", heroId = "hero_a" };
		model.hHpRelicDM["r1"] = new RelicDM { id = "r1" };
		model.tDamageRelicDM["r2"] = new RelicDM { id = "r2" };
		// With 0, 100 and 250 here, the expected list is { 100, 250 }: the entry under key "0"
		// does not appear in it.
		model.heroesXPRequirementsDM["0"] = new HeroXPRequirementDM { cumulativeXP = 0 };
		model.heroesXPRequirementsDM["1"] = new HeroXPRequirementDM { cumulativeXP = 100 };
		model.heroesXPRequirementsDM["2"] = new HeroXPRequirementDM { cumulativeXP = 250 };

		model.PostProcess();

		EffectDM effect = model.effectsDM["e1"];
		Assert.Same(model.assetDefsDM["fx"], effect.asset);
		// Assert.Single returns the one element. Assert.Same then checks that the join holds the
		// table's own instance, not a copy.
		Assert.Same(model.ammountsDM["a1"], Assert.Single(effect.amountList));
		Assert.Same(model.skillScopesDM["sc1"], model.skillsDM["k1"].scope);
		Assert.Same(model.ammountsDM["a1"], Assert.Single(model.skillTriggersDM["t1"].amountDMs));
		Assert.Same(model.effectsDM["e2"], model.statusesDM["s1"].effect);
		Assert.Equal(new[] { "early", "late" }, model.worldsDM["w1"].missionIds);
		Assert.Same(model.heroesDM["hero_a"], model.waveDialogsDM["d1"].heroDM);
		// The keys are sorted first because the merged dictionary's order is not part of the
		// check.
		Assert.Equal(new[] { "r1", "r2" }, model.relicsDM.Keys.OrderBy(k => k).ToArray());
		Assert.Equal(new[] { 100, 250 }, model.heroesXPRequirementsList);
	}
}
