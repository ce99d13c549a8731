//---Weapons---
//---In the order of the menu's weapon grid, so (Weapons)index is the grid index---
public enum Weapons { brewersBat, steelbBat, goldBat, copperSword, ironBat, ancientAxe, kingHammer, sanguineSword, excaliber };
