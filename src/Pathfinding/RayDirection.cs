namespace Pathfinding
{
    /** Defines the direction of RayCasting. For example to check which floor is directly under you.
     * It is recommended that you use the UP Option since no edge cases exists for UP but the DOWN Option
     * will always fail, firstly if no floor exists under you and secondly it counts the walkable side of a wall as a floor
     * so when standing right against a wall facing the wall, the wall will count as a floor and because of that
     * the ray will hit at a point above you instead of below, positioning you on top of the wall or something like that at
     * times erratically. This is of course due to the fact that the system only works on floors
     * which have their walkable side upwards and not downwards.
     * \see Pathfinding::RuleAngleRays
     * \see Pathfinding for documentation on working with Graphs */
    public enum RayDirection
    {
        /// <summary>
        /// The values are implicit: Up is 0, Down is 1 and Both is 2. Up, the option the note
        /// recommends, is therefore the default for an unset field, and reordering would change
        /// stored settings.
        /// </summary>
        Up,     
        Down,  
        Both    
    }
}
