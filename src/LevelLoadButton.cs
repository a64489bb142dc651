/*
 * Draws a Load Level box whose Level 1 button loads the Countryside Level scene.
 */
using UnityEngine;

public class LevelLoadButton : MonoBehaviour
{
   public void OnGUI()
   {
      GUI.Box(new Rect(10,10,100,90), "Load Level");
      if(GUI.Button(new Rect(20,40,80,20), "Level 1"))
         Application.LoadLevel("Countryside Level");
   }
}
