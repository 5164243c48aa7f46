using System;
using System.Collections;
using System.Reflection;

/// <summary>
/// Completes the data model once loaded: every table (dictionary or list) the data file left out
/// is set to an empty one, so the game finds no entry in it instead of no table.
/// </summary>
public static class HardcodedData
{
	public static void fillDataModel()
	{
		ClientDataModel dataModel = ClientDataModel.current;
		if (dataModel == null)
		{
			return;
		}

		Type type = typeof(ClientDataModel);
		foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
		{
			if (IsTable(field.FieldType) && field.GetValue(dataModel) == null)
			{
				field.SetValue(dataModel, Activator.CreateInstance(field.FieldType));
			}
		}
	}

	private static bool IsTable(Type type)
	{
		return type.IsGenericType && !type.IsInterface && !type.IsAbstract
			&& (typeof(IDictionary).IsAssignableFrom(type) || typeof(IList).IsAssignableFrom(type))
			&& type.GetConstructor(Type.EmptyTypes) != null;
	}
}
