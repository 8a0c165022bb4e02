namespace LS20.Models.Recipe
{
    public static class RecipeExt
    {
        /// <summary>
        /// Copies every IRecipe property of the source into the target, so a Recipe and its
        /// RecipeViewModel can be filled from each other.
        /// </summary>
        public static void Clone(this IRecipe target, IRecipe source)
        {
            foreach (var prop in typeof(IRecipe).GetProperties())
            {
                if (prop.CanWrite)
                {
                    prop.SetValue(target, prop.GetValue(source));
                }
            }
        }
    }
}
