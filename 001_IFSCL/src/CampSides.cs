/*
 * Stores which camp the player controls and ranks every other camp relative to it. playerCamp can
 * only be JEREMIE or XANA, and enemyCamp is the other of the two. GetSide maps a camp to neutral,
 * player, playerAlly, enemyAlly or enemy, treating JEREMIE and HOPPER as one allied block. Every
 * Is* extension is a comparison on GetSide's result, so they all follow the current playerCamp.
 */
using IFSCL;
using UnityEngine;

/// <summary>
/// Status de la personne controllé, config de propagation des campes.
/// </summary>
public static class CampSides
{
    public const Camp defaultPlayerCamp = Camp.JEREMIE;

    public static Camp playerCamp { get; private set; } = Camp.JEREMIE;

    public static Camp enemyCamp
    {
        get
        {
            return playerCamp == Camp.XANA ? Camp.JEREMIE : Camp.XANA;
        }
    }

    public static void SetPlayerCamp(Camp _camp)
    {
        if (_camp != Camp.JEREMIE && _camp != Camp.XANA)
        {
            // Any other camp is reported and ignored, leaving playerCamp as it was.
            MSG.AffCriticalInfo("cannot set playerCamp to "+_camp+", only JEREMIE or XANA can be played", null, true);
            return;
        }
        Debug.Log("SetPlayerCamp " + _camp);
        playerCamp = _camp;
    }

    public static void ClearLikeDomainReload()
    {
        // Restores the same value as the property initializer.
        playerCamp = Camp.JEREMIE;
    }

    /// <summary>Même bloc allié : JEREMIE ↔ HOPPER ; sinon égalité d'enum.</summary>
    static bool AreAllied(Camp _a, Camp _b)
    {
        if (_a == _b) return true;
        return (_a == Camp.JEREMIE || _a == Camp.HOPPER) && (_b == Camp.JEREMIE || _b == Camp.HOPPER);
    }
    
    public static Side GetSide(this Camp _camp)
    {
        if (_camp == Camp.NEUTRE || _camp == Camp.NONE) return Side.neutral;
        if (_camp == playerCamp) return Side.player;
        // Example: with playerCamp JEREMIE, HOPPER is playerAlly.
        if (AreAllied(_camp, playerCamp)) return Side.playerAlly;

        // With playerCamp XANA the enemy camp is JEREMIE, so HOPPER becomes enemyAlly; the enemy
        // camp itself is excluded here and falls to enemy.
        if (AreAllied(_camp, enemyCamp) && _camp != enemyCamp) return Side.enemyAlly;
        return Side.enemy;
    }

    public static bool IsPlayer(this Camp _camp)
    {
        return (_camp.GetSide() == Side.player);
    }
    
    public static bool IsPlayerAlly(this Camp _camp)
    {
        return (_camp.GetSide() == Side.playerAlly);
    }
    
    public static bool IsPlayerOrAlly(this Camp _camp)
    {
        Side side = _camp.GetSide();
        return (side == Side.player || side == Side.playerAlly);
    }
    
    public static bool IsEnemy(this Camp _camp)
    {
        return (_camp.GetSide() == Side.enemy);
    }
    
    public static bool IsEnemyAlly(this Camp _camp)
    {
        return (_camp.GetSide() == Side.enemyAlly);
    }
    
    public static bool IsEnemyOrAlly(this Camp _camp)
    {
        Side side = _camp.GetSide();
        return (side == Side.enemy || side == Side.enemyAlly);
    }
}
