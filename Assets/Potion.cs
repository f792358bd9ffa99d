/*
 * Registry of potion types: each constructor call stores the instance in PotionTypes at its id,
 * and the two static instances fill slots 1 and 2. IsReady decides on which ticks an effect acts,
 * and PerformEffect applies it.
 */
using System;
using Assets.Scripts.Localizations;
using UnityEngine;

public class Potion {
    /// <summary>
    /// Must be declared before Hunger and Poison, because static initialisers run in text order and
    /// the constructor writes into this array. An id above 31 throws.
    /// </summary>
    public static readonly Potion[] PotionTypes = new Potion[32];

    public static Potion Hunger = new Potion(1).SetColor(new Color(0.48f, 0.53f, 0.21f)).SetPotionName(Language.Get("Potion_Hunger"));
    public static Potion Poison = new Potion(2).SetColor(new Color(0.31f, 0.58f, 0.19f)).SetPotionName(Language.Get("Potion_Poison"));

    protected Potion(byte id) {
        Id = id;
        PotionTypes[id] = this;
    }

    public byte Id { get; private set; }

    public string Name { get; set; }

    public Color Color { get; set; }

    private Potion SetColor(Color color) {
        Color = color;
        return this;
    }

    public static Potion GetPotion(byte id) {
        for (int i = 0; i < PotionTypes.Length; i++) {
            if(PotionTypes[i] != null && id == PotionTypes[i].Id) {
                return PotionTypes[i];
            }
        }
        return null;
    }

    private Potion SetPotionName(String name) {
        Name = name;
        return this;
    }

    public bool IsReady(int duration, int amplifier) {
        if (Id == Poison.Id) {
            // Poison acts every 25 >> amplifier ticks: amplifier 0 gives every 25, 1 gives every
            // 12, and 5 or more makes k zero, so it acts on every call.
            int k = 25 >> amplifier;
            return k <= 0 || duration % k == 0;
        } else {
            return Id == Hunger.Id;
        }
    }
    
    /// <summary>
    /// Применяет эффекты зелья к сущности
    /// </summary>
    public void PerformEffect(LivingEntity livingEntity, int amplifier) {
        if (Id == Poison.Id) {
            // Poison deals damage only while health is above 1.
            if (livingEntity.Health > 1) {
                livingEntity.DamageEntity(1, null);
            }
        } else if (Id == Hunger.Id && livingEntity is PlayerEntity) {
            ((PlayerEntity)livingEntity).FoodExhaustionLevel += 0.025f * (amplifier + 1);
        }
    }
}
