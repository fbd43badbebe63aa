namespace ShootingRace
{
    //射箭接口
    public interface ShootInterface
    {
        //射箭
        void Shoot();
        //画图
        void Draw();
    }
}
