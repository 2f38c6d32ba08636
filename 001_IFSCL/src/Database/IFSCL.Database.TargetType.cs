namespace IFSCL.Database
{
    /// <summary>
    /// There is no none member, so an unset target reads as itself (0).
    /// </summary>
    public enum TargetType { itself, anyEnemy, allEnemies_IA, enemiesX3, anyAlly, alliesX3, allAllies, allButItself, aelitaAllied, anyEnemyButAelita, skid, xanaLwAllied, aelitaEnemy, anyEnemyButXanaW }
}
