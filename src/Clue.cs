/*
 * Abstract base for a trivia clue element. It keeps the world reference and builds its element
 * from a sprite and transform values. It declares the clue, voice, fun-fact, hide and stop
 * operations each concrete clue must provide.
 */
using System;
using Spine;

public abstract class Clue : Element
{
	protected WorldToolTrivia _world;


	/// <summary>
	/// Tool the clue refers to; subclasses pop this tool in and out on the world.
	/// </summary>
	protected abstract TOY_ITEM _toolType { get; }


	public abstract void hide(bool isGivingAnswer);
	public abstract void stop();
	public abstract void giveClue(Action pCallback=null);
	public abstract void giveClueVO(Action pCallback=null);
	public abstract void stopVO();

	public abstract void giveFunFact(Action pCallback=null);


	protected Clue(WorldToolTrivia pWorld, SpriteIndex pSprite, string id="Clue", float x=0f, float y=0f, float z=0f, float rotX=0f, float rotY=0f, float rotZ=0f, float scale=1f, float scaleX=1f, float scaleY=1f, float scaleZ=1f) : base(new ElementProp(){sprite=pSprite, id=id, x=x, y=y, z=z, rotX=rotX, rotY=rotY, rotZ=rotZ, scale=scale, scaleX=scaleX, scaleY=scaleY, scaleZ=scaleZ})
	{
		_world = pWorld;
	}

	public override void dispose()
	{
		base.dispose();

		_world = null;
	}

	protected override void _addEventListeners()
	{
		base._addEventListeners();
	}

	protected override void _removeEventListeners()
	{
		base._removeEventListeners();
	}
}
