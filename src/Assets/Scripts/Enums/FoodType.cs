/*
 * Enumerates food item kinds: base ingredients, intermediate preparations, and raw, cooked and
 * burnt variants of burgers, armadillo burgers, pizza and pancakes.
 */
namespace Assets.Scripts.Enums
{
    public enum FoodType
    {
        /// <summary>
        /// As the first member, nothing has value 0, so it is the default of an unset FoodType
        /// field.
        /// </summary>
        nothing,
        BurgerBun,       
        MeatBurger,      
        CompleteBurger,  
        RawBurger,       
        BurnedBurger,    
        BroodjeRawBurger, 
        BroodjeBurnedBurger,
        Kaas,
        Salami,
        TomatenSaus,
        PizzaDeeg,
        PizzaSalami,
        RawPizzaSalami,
        BurntPizzaSalami,
        PanCake,       
        Egg,
        PanCakeMix,
        Milk,
        PanCakeDough,
        SalamiCut,
        CheeseBurger,
        CheeseStrip,
        ArmadilloBurger,
        RawArmadilloBurger,
        BurntArmadilloBurger,
        CompleteArmaDilloBurger,
        CompleteRawArmadilloBurger,
        CompleteBurntArmadilloBurger,
        CheeseBurgerBurnt,
        CheeseBurgerRaw,
        ArmadilloCheeseRaw,
        ArmadilloCheeseBurnt,
        ArmadilloCheeseCooked,
    }
}
