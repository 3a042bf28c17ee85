/*
 * Process-wide lists of person, car and thing view models held in static properties, so every
 * caller reads and writes the same lists; each starts empty and can be replaced by assignment.
 */
namespace LansaLin.CommonControlLibrary.CaseJudege
{
    using System.Collections.Generic;
    using LansaLin.CommonControlLibrary.CaseJudege.InformationInput.ViewModels;
    using LansaLin.Entities;

    public static class InfosCache
    {
        public static List<PersonInfoViewModel> PersonInfos { get; set; } = new List<PersonInfoViewModel>();

        public static List<CarInfoViewModel> CarInfos { get; set; } = new List<CarInfoViewModel>();

        public static List<ThingInfoViewModel> ThingInfos { get; set; } = new List<ThingInfoViewModel>();        
    }    
}
