using UnityEngine;
// Example script showing how items can be equipped. Attach this script to one of your character models.
[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// List item IDs that must be equipped when this character is instantiated.
	/// Note that if you want 2 items (such as 2 rings), you need to have 2 base items
	/// with unique IDs created.
	/// </summary>

	public int[] itemIDs;

	// Use this for initialization
	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			// Equipment is added when the character does not already carry it.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			const int maxTypes = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id32 = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id32);

				if (bi != null)
				{
					InvGameItem item = new InvGameItem(id32, bi);
					// The integer Range leaves out the maximum, so quality is one of 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, maxTypes);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id32);
			}
		}
		// Only this script is removed once the items are equipped. The character stays.
		Destroy(this);
	}
}
