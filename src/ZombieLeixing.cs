//僵尸类型，取值和Zombie.zombieLeixing一致
public static class ZombieLeixing
{
    /// <summary>
    /// As a const, its value is compiled into each place that reads it.
    /// </summary>
    public const int KuangGong = 5; //矿工
}
