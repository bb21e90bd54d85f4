/*
 * Runs the tenth level's candle puzzle and routes the door, and holds the images and flags that
 * the level's panels read and set. When the lighter is selected, each candle click lights that
 * candle, stores its index in the next of four slots, and compares the joined digits with m_key. A
 * match lights the fireplace and makes the chicken clickable; four clicks without a match unlight
 * every candle and start again. Panels set m_UseHammer and m_OpenDoor, and Btn_OpenDoor reads
 * m_OpenDoor to open either the end panel or the door panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Random = UnityEngine.Random;

//第十关 
public class Mission10 : MissionBase {
    public Image m_VaseImage;
    public Image m_VaseBrokenImage;
    public Image m_VaseTipImage;
    public Image m_BoxBrokenImage;
    public Image m_DrinkBoxOpenImage;
    public Image m_DoorOpenImage;
    public Image m_DishImage;
    public Image m_ChickenImage;
    public Image m_DrinkImage;
    public Image m_PeanutImage;
    public Image[] m_LightImages;
    public Image[] m_FireImages;
    public Image[] m_DarkMaskImages;
    public Image[] m_LighterImages;
    public Image[] m_LightImages2;
    public Image[] m_FireImages2;
    /// <summary>
    /// Candle indices in click order, one per slot; slots not yet filled stay 0, so they still take
    /// part in the comparison.
    /// </summary>
    private int[] m_myKey= new int[4];
    private string m_key = "0123";
    private int m_nowIndex = 0;
    
    [HideInInspector]
    public bool m_UseHammer;
    [HideInInspector]
    public bool m_OpenDoor;

    public Panel10_Bar m_PanelBar;
    public Panel10_FirePlace m_PanelFirePlace;
    public Panel10_Door m_PanelDoor;
    public Panel10_End m_PanelEnd;

    //Fire a Candle
    public void Btn_FireCandle(int index) {
        if (m_Bag.IsSelect("Lighter")) {
            m_LightImages[index].Visiable();
            m_FireImages[index].Visiable();
            m_DarkMaskImages[index].InVisiable();

            m_LighterImages[index].ShowImage().SetLoops(2, LoopType.Yoyo);
            m_FireImages2[index].ShowImage().SetDelay(1);
            m_LightImages2[index].ShowImage(false).SetDelay(1);

            // Records the clicked candle in the current slot; m_nowIndex only moves on after a
            // failed check.
            m_myKey[m_nowIndex] = index;
            string tempKey = string.Empty;
            for (int i = 0; i <m_myKey.Length; i++) {
                tempKey += m_myKey[i];
            }
            // Clicking candles 0, 1, 2, 3 in turn gives "0000", "0100", "0120", then "0123", which
            // matches on the fourth click.
            if (tempKey.Equals(m_key)) {
                m_Bag.UseItem(true);
                m_PanelFirePlace.m_FireLightImage.Visiable();
                Color targetColor = Color.white;
                m_PanelFirePlace.m_ChickenImage[0].color = targetColor;
                m_PanelFirePlace.m_ChickenImage[1].color = targetColor;
                m_PanelFirePlace.m_FireEffect.playOnAwake = true;
                m_PanelFirePlace.m_ChickenImage[1].raycastTarget = true;
            } else {
                m_Bag.UseItem(false);
                m_nowIndex++;
                // After four clicks with no match, every candle, slot and lighter tween is reset,
                // so the next attempt starts at slot 0.
                if (m_nowIndex >= 4) {
                    for (int i = 0; i < 4; i++) {
                        m_myKey[i] = 0;
                        m_LightImages[i].InVisiable();
                        m_FireImages[i].InVisiable();
                        m_DarkMaskImages[i].Visiable();
                        m_LighterImages[i].DOComplete();

                        m_FireImages2[i].HideImage();
                        m_LightImages2[i].HideImage(true);
                    }
                    m_nowIndex = 0;
                }
            }
            // Moves the bar pointer to the current slot index after every lighter click.
            m_PanelBar.SetPointer(m_nowIndex);
        }
    }
    
    //Open the doors
    public void Btn_OpenDoor() {
        if (m_OpenDoor) {
            m_PanelEnd.Open();
        } else {
            m_PanelDoor.Open();
        }
    }
}
