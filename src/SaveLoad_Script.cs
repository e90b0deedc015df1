using UnityEngine;
using System.IO;
using UnityEngine.UI;//To deal with image buttons



//The data that gets written to the savefile
[System.Serializable]
class TutorialLevel_Manager
{
    /// <summary>
    /// Written by hand with BinaryWriter, so the file is one byte. A new field must be added to
    /// Save and Load in the same order.
    /// </summary>
    public bool Tutorial_01;
}

/// <summary>
/// Writes and reads the save file in persistentDataPath and updates the "hasSave_Txt" label. It
/// survives scene loads.
/// </summary>
public class SaveLoad_Script : MonoBehaviour
{
	//*********************//
// Use this for initialization
void Start ()
    {
    //Right method calls go here
    CheckSaveFileExists();

    //The game object will always be running and calling this method at the start of the games so that the player 
    //doesn't have to switch back from each scene
    DontDestroyOnLoad(gameObject); 

    
    }//END OF START METHOD*************************************








//Save the game
    public void Save()
    {
         //If a save file already exists, delete it first to OVERWRITE it, otherwise it bugs
         if(File.Exists(Application.persistentDataPath + "/Garbage.prt"))
         {
             //Delete the currently existing File otherwise it duplicates the file each time
             File.Delete(Application.persistentDataPath + "/Garbage.prt");
         }
        //Creates a savefile every time the Save() method is called
        //persistentDataPath is a path outside of the game data folder for the game's savefiles

        //Get the access to the gamegod
        GameObject gameGod = GameObject.Find("GameGod");
        // Needs an object named "GameGod" with GameGod_Script in the current scene, or this
        // throws.
        GameGod_Script gG_Script = gameGod.GetComponent<GameGod_Script>();

        //Make a savefile whenever this method is triggered
        //Set the folder to save our file
        //Set a name for the file
        FileStream file = File.Create(Application.persistentDataPath + "/Garbage.prt");

        //Use a binary writer to write the values
        BinaryWriter writer = new BinaryWriter(file);

        //Access the savedata class
        TutorialLevel_Manager data = new TutorialLevel_Manager();
        //Now create the data we want to save
        //In this case it is whether the weapons pack was bought
        data.Tutorial_01 = gG_Script.Pack_Weapons_Bought;




        //Write to the file
        writer.Write(data.Tutorial_01);
        // Flushes the writer into the stream before the stream itself is closed.
        writer.Flush();
        file.Close(); //close the file
    }//END OF SAVE METHOD










    //Load the game
    public void Load()
    {
        //Get the access to the gamegod
       GameObject gameGod = GameObject.Find("GameGod");
       GameGod_Script gG_Script = gameGod.GetComponent<GameGod_Script>();    



        //Load the game if its already been created
        if(File.Exists(Application.persistentDataPath + "/Garbage.prt"))
        {
        //Open the file
        FileStream file = File.Open(Application.persistentDataPath + "/Garbage.prt", FileMode.Open);

        //Use a binary reader to read the values
        BinaryReader reader = new BinaryReader(file);

        //Read the data from the file
        TutorialLevel_Manager data = new TutorialLevel_Manager();
        // Reads exactly the one bool byte that Save writes; an empty file throws
        // EndOfStreamException here.
        data.Tutorial_01 = reader.ReadBoolean();

        // Applied to GameGod only after a full read, so a failed read leaves it unchanged.
        file.Close(); //close the file

        //Now let us access the data contained in the savefile and edit the datat in 
        //the GameGod_Script
        gG_Script.Pack_Weapons_Bought = data.Tutorial_01;
        }


    }//END OF LOAD METHOD










    private void CheckSaveFileExists()
    {
        // Needs a Text object named "hasSave_Txt" in the scene whenever this runs, Start included.
        if(File.Exists(Application.persistentDataPath + "/Garbage.prt"))
        {
            //Set the text
             GameObject.Find("hasSave_Txt").GetComponent<Text>().text = "HAS SAVEFILE";
        }
        else if(!File.Exists(Application.persistentDataPath + "/Garbage.prt"))
        {
            //Set the text
             GameObject.Find("hasSave_Txt").GetComponent<Text>().text = "NO SAVEFILE";
        }
    }//END OF CHECK FILE EXISTS METHOD







    //Delete savefile
    public void DeleteSaveFile()
    {
         //Check that our savefile exists
         if(File.Exists(Application.persistentDataPath + "/Garbage.prt"))
         {
             //Delete the currently existing File
             File.Delete(Application.persistentDataPath + "/Garbage.prt");
         }

          // Refreshes the label so it shows the file is gone.
          CheckSaveFileExists();
    }//END OF DELETE SAVED GAME METHOD
}//END OF SAVE / LOAD CLASS
