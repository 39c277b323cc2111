/*
 * Saves and restores game progress as one binary snapshot. GameDataSave bundles the activity list,
 * the full and active inventory lists, cash, and the player's position and rotation.
 * SaveGameSystem gathers these from static game state and writes them with BinaryFormatter to one
 * of three files chosen by saveType. On load it reads them back through SaveGameBinder, which
 * rejects any type outside a small allowlist, then pushes the data back into the static
 * collections and the player.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System;

[System.Serializable]
public class GameDataSave
{
    // defined objects to save
    public List<ActivityItem> activityItems = new List<ActivityItem>();
    public List<InventoryItemSave> invetoryItemSave = new List<InventoryItemSave>();
    public List<InventoryItemSave> invetoryItemSaveActive = new List<InventoryItemSave>();
    public double cash;

    /// <summary>
    /// Position and rotation are kept as plain floats; a Vector3 here would come from a UnityEngine
    /// assembly and be refused by SaveGameBinder on load.
    /// </summary>
    public float playerPositionX;
    public float playerPositionY;
    public float playerPositionZ;
    public float playerRotationX;
    public float playerRotationY;
    public float playerRotationZ;

    public GameDataSave(List<ActivityItem> newActivityItems, List<InventoryItemSave> newInventoryItemSave, List<InventoryItemSave> newInvetoryItemSaveActive, double newCash, float newPlayerPositionX, float newPlayerPositionY, float newPlayerPositionZ, float newPlayerRotationX, float newPlayerRotationY, float newPlayerRotationZ)
    {
        activityItems = newActivityItems;
        invetoryItemSave = newInventoryItemSave;
        invetoryItemSaveActive = newInvetoryItemSaveActive;
        cash = newCash;
        playerPositionX = newPlayerPositionX;
        playerPositionY = newPlayerPositionY;
        playerPositionZ = newPlayerPositionZ;
        playerRotationX = newPlayerRotationX;
        playerRotationY = newPlayerRotationY;
        playerRotationZ = newPlayerRotationZ;
    }
}

// only lets save game types, lists of them and simple values be read back from a save file
sealed class SaveGameBinder : SerializationBinder
{
    /// <summary>
    /// BinaryFormatter calls this for each type named in the stream; a type that cannot be resolved
    /// or is not allowed throws SerializationException, which aborts Deserialize.
    /// </summary>
    public override Type BindToType(string assemblyName, string typeName)
    {
        Type type = Type.GetType(typeName + ", " + assemblyName);
        if (type == null || !IsAllowed(type))
        {
            throw new SerializationException("Type not allowed in save file: " + typeName);
        }
        return type;
    }

    /// <summary>
    /// Checks recursively: arrays by their element type, generics only as List&lt;T&gt; with every
    /// argument allowed, and other types only if primitive, enum, string, decimal, DateTime or
    /// declared in the same assembly as GameDataSave. For example, List&lt;InventoryItemSave&gt;
    /// passes when InventoryItemSave lives in that assembly, while Dictionary&lt;string, int&gt;
    /// fails at the List&lt;&gt; check.
    /// </summary>
    private static bool IsAllowed(Type type)
    {
        if (type.IsArray)
        {
            return IsAllowed(type.GetElementType());
        }
        if (type.IsGenericType)
        {
            if (type.GetGenericTypeDefinition() != typeof(List<>))
            {
                return false;
            }
            foreach (Type argument in type.GetGenericArguments())
            {
                if (!IsAllowed(argument)) return false;
            }
            return true;
        }
        return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type.Assembly == typeof(GameDataSave).Assembly;
    }
}

public class SaveGameSystem : MonoBehaviour
{
    // save to file
    public void SaveDataTofile(int saveType = 1)
    {
        string destination; 
        // saveType 1 writes savegamedata.dat, 2 writes savegamedataauto.dat, and any other value,
        // such as 3 or 0, writes savegamedataautomatic.dat; LoadDataFromFile uses the same
        // mapping.
        if(saveType == 1)
        {
            destination = Application.persistentDataPath + "/savegamedata.dat"; 
        }
        else if(saveType == 2)
        {
            destination = Application.persistentDataPath + "/savegamedataauto.dat"; 
        } else
        {
            destination = Application.persistentDataPath + "/savegamedataautomatic.dat"; 
        }
        

        FileStream file;

        if (File.Exists(destination)) file = File.OpenWrite(destination);
        else file = File.Create(destination);

        // data to save 
        // ACTIVITY SAVE
        List<ActivityItem> activityItems = ActivityCollection.getListData();

        // INVENTORY SAVE
        List<InventoryItemSave> invetoryItemSave = InventoryCollection.getListData();
        // Runs between the two inventory reads, so only the active list is taken after it.
        InventoryCollection.loadAllItems();
        List<InventoryItemSave> invetoryItemSaveActive = InventoryCollection.getListDataActive();

        // CASH SAVE
        double cash = InventoryCollection.cash;

        // POSITION and ROTATION PLAYER
        float playerPositionX = PlayerMove.playerPositionX;
        float playerPositionY = PlayerMove.playerPositionY;
        float playerPositionZ = PlayerMove.playerPositionZ;

        float playerRotationX = PlayerMove.playerRotationX;
        float playerRotationY = PlayerMove.playerRotationY;
        float playerRotationZ = PlayerMove.playerRotationZ;

        GameDataSave data = new GameDataSave(activityItems, invetoryItemSave, invetoryItemSaveActive, cash, playerPositionX, playerPositionY, playerPositionZ, playerRotationX, playerRotationY, playerRotationZ);
        BinaryFormatter bf = new BinaryFormatter();

        bf.Serialize(file, data);
        file.Close();
    }

   public void LoadDataFromFile(int saveType = 1)
    {
        string destination; 
        if(saveType == 1)
        {
            destination = Application.persistentDataPath + "/savegamedata.dat";
        }
        else if(saveType == 2)
        {
            destination = Application.persistentDataPath + "/savegamedataauto.dat"; 
        } else
        {
            destination = Application.persistentDataPath + "/savegamedataautomatic.dat"; 
        }
        
        FileStream file;

        // A missing file only logs an error and returns, leaving all game state untouched.
        if (File.Exists(destination)) file = File.OpenRead(destination);
        else
        {
            Debug.LogError("File not found.");
            return;
        }

        BinaryFormatter bf = new BinaryFormatter();
        bf.Binder = new SaveGameBinder();
        GameDataSave data;
        // The finally closes the file even when the binder or a corrupt stream throws; the
        // exception still propagates, so no state below is changed.
        try
        {
            data = (GameDataSave)bf.Deserialize(file);
        }
        finally
        {
            file.Close();
        }

        InventoryCollection.setListData(data.invetoryItemSave); 

        
        InventoryCollection.setListDataActive(data.invetoryItemSaveActive);


        // Save types 1 and 2 also restore activities and cash; any other type restores only the
        // inventories and the player's position and rotation.
        if(saveType == 1 || saveType == 2)
        {
            ActivityCollection.setListData(data.activityItems); 

            
            InventoryCollection.cash = data.cash; 
        }

        PlayerMove.setPlayerPosition(data.playerPositionX, data.playerPositionY, data.playerPositionZ, data.playerRotationX, data.playerRotationY, data.playerRotationZ); 
    }
}
