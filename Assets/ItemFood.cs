/*
 * Food item that raises the player's food and saturation levels when eaten and, if configured,
 * applies a potion effect with a set probability, then removes one item from the held stack.
 */
using System;

using UnityEngine;

public class ItemFood : Item
{
    private readonly short _healAmount;
    private readonly float _saturationModifier;

    /// <summary>
    /// A potion id of 0 means no effect; SetPotionEffect fills these four fields together.
    /// </summary>
    private byte _potionId;
    private int _potionDuration;
    private byte _potionAmplifier;
    private float _potionEffectProbability;

    public ItemFood(byte id, short healAmount, float saturationModifier, bool isWolfFavoriteMeat)
        : base(id)
    {
        _healAmount = healAmount;
        _saturationModifier = saturationModifier;
        IsWolfsFavoriteMeat = isWolfFavoriteMeat;
    }

    public bool IsWolfsFavoriteMeat { get; private set; }

    public ItemFood SetPotionEffect(byte potionId, int duration, byte amplifier, float probability)
    {
        _potionId = potionId;
        _potionDuration = duration;
        _potionAmplifier = amplifier;
        _potionEffectProbability = probability;
        return this;
    }

    /// <summary>
    /// Return itemStack Item state
    /// </summary>
    public override ItemStack OnEaten(ItemStack itemStack, PlayerEntity playerEntity)
    {
        OnFoodEaten(itemStack, playerEntity);
        // Food level is capped at 20 and saturation can never exceed the new food level; e.g. food
        // 15, heal 4, modifier 0.6 and saturation 5 give food 19 and saturation 5 + 4 × 0.6 × 2 =
        // 9.8.
        playerEntity.FoodLevel = (short)Math.Min(playerEntity.FoodLevel + _healAmount, 20);
        playerEntity.FoodSaturationLevel = Math.Min(playerEntity.FoodSaturationLevel + _healAmount * _saturationModifier * 2, playerEntity.FoodLevel);
        playerEntity.Inventory.CurrentItem.DecreaseItemCount(1);
        playerEntity.Inventory.CheckInventoryItems();
        return itemStack;
    }

    public virtual void OnFoodEaten(ItemStack itemStack, PlayerEntity playerEntity)
    {
        // Draws a value between 0 and 1 and applies the effect when it is below the probability;
        // the duration is multiplied by 20 before use.
        if (_potionId > 0 && UnityEngine.Random.Range(0f,1f) < _potionEffectProbability)
        { 
            playerEntity.AddPotionEffect(new PotionEffect(_potionId, _potionDuration * 20, _potionAmplifier));
            playerEntity.DoNotifyAddPotionEffect(Potion.GetPotion(_potionId));
        }
    }

}
