using UnityEngine;

/// <summary>
/// A plain data holder for an item; Start clears all fields to empty or 0.
/// </summary>
public class Item : MonoBehaviour
{
    private string m_itemID;
    private string m_itemName;
    private int m_itemPrice;
    private string m_itemDescription;

    // Start is called before the first frame update
    void Start()
    {
        m_itemID = "";
        m_itemName = "";
        m_itemPrice = 0;
        m_itemDescription = "";
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // Setting all of the Item's values
    public void SetItem(string itemID, string itemName, int itemPrice, 
        string itemDescription)
    {
        m_itemID = itemID;
        m_itemName = itemName;
        m_itemPrice = itemPrice;
        m_itemDescription = itemDescription;
    }

    // Getting the item ID
    public string GetItemID()
    {
        return m_itemID;
    }

    // Getting the item Name
    public string GetItemName()
    {
        return m_itemName;
    }

    // Getting the item Price
    public int GetItemPrice()
    {
        return m_itemPrice;
    }

    // Getting the item Description
    public string GetItemDescription()
    {
        return m_itemDescription;
    }
}
