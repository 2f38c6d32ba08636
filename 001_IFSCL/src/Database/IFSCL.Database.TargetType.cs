namespace IFSCL.Database
{
    /// <summary>
    /// An unset target reads as itself (0); none, last, marks an action with no target (BattleActionREF).
    /// </summary>
    public enum TargetType { itself, anyEnemy, allEnemies_IA, enemiesX3, anyAlly, alliesX3, allAllies, allButItself, aelitaAllied, anyEnemyButAelita, skid, xanaLwAllied, aelitaEnemy, anyEnemyButXanaW, none }
}
