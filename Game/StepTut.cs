/// <summary>
/// The tutorial's steps, in the order of TutorialController.listActionTut: each value is the
/// index of its step there and the id its state is saved under.
/// </summary>
public enum StepTut
{
    TutMoveShip,
    TutUseBomb,
    TutGoMapLoaderLvl1,
    TutGoLevel2,
    TutClickPlay,
    TutGoMapLoaderLvl2,
    TutGoMainMenu,
    TutGoMainAircraft,
    TutUpgradeShip,
    TutGoMainAE,
    TutEquipAE,
    TutUpgradeAE
}
