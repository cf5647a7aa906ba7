/*
 * Holds one ParticleEffect for every eParticleEffects value and keeps a list of the effects
 * currently running. LoadContent loads each effect and the textures, assigns textures to emitters
 * by index, then initialises every effect and the renderer; it must run before Trigger, Update or
 * Draw. Trigger fires an effect at a position and adds it to the running list once. Update
 * advances only running effects and drops each one whose live particle count falls to one or less,
 * and Draw renders the running list. SetEffectOff empties that list without touching the effects.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using ProjectMercury;
using ProjectMercury.Renderers;

namespace ABand
{
	internal class MercuryManager
	{
		/// <summary>
		/// One loaded effect per eParticleEffects value, indexed by the enum's integer value up to
		/// Count.
		/// </summary>
		private readonly ParticleEffect[] particleEffect;
		/// <summary>
		/// A single SpriteBatchRenderer, bound to the graphics device manager passed to the
		/// constructor, draws every effect.
		/// </summary>
		private readonly Renderer particleRenderer;

		/// <summary>
		/// Effects in the order they were first triggered, each one present at most once because
		/// Trigger checks Contains before adding.
		/// </summary>
		private readonly List<eParticleEffects> currentEffects = new List<eParticleEffects>();

		public MercuryManager(GraphicsDeviceManager graphics)
		{
			// Sized from the enum's Count member, so each effect value from 0 to Count - 1 has
			// exactly one slot.
			particleEffect = new ParticleEffect[(int) eParticleEffects.Count];
			particleRenderer = new SpriteBatchRenderer {GraphicsDeviceService = graphics};
		}

		public void LoadContent(ContentManager content)
		{
			// Textures are loaded once and shared, so several effects point at the same texture
			// object; for example, lensflare serves MenuArcade, MenuStageBeam and all six Arcade
			// colours.
			Texture2D particle	= content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\Star");
			Texture2D star		= content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\StarFlare");
			Texture2D lensflare = content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\LensFlare");
			Texture2D rain		= content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\Drop");
			Texture2D beam		= content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\BeamBlurred");
			Texture2D flame		= content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\Flame");
			Texture2D cloud		= content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\Cloud001");
			Texture2D particle2 = content.Load<Texture2D>(@"Content\Textures\HDReady\Particles\Particle005");
			
			particleEffect[(int) eParticleEffects.Intro]				= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\Intro");
			particleEffect[(int) eParticleEffects.RecordSparkles]		= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\RecordSparkles");
			// The record and light sparkles load the same asset but are stored as separate
			// entries, so each can be triggered at its own position; a content manager returns its
			// cached effect for a name, so the second one is loaded through a manager of its own.
			particleEffect[(int) eParticleEffects.LightSparkles]		= new ContentManager(content.ServiceProvider, content.RootDirectory).Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\RecordSparkles");
			particleEffect[(int) eParticleEffects.MenuArcade]				= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\MenuArcade");
			particleEffect[(int) eParticleEffects.MenuStageBeam]				= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\MenuStage");
			particleEffect[(int) eParticleEffects.Rain]		= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\Rain");
			particleEffect[(int) eParticleEffects.DrumkitSelection]	= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\DrumkitSelection");
			particleEffect[(int) eParticleEffects.ArcadeRed]	= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\ArcadeRed");
			particleEffect[(int) eParticleEffects.ArcadeGreen]	= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\ArcadeGreen"); 
			particleEffect[(int) eParticleEffects.ArcadeYellow]	= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\ArcadeYellow");
			particleEffect[(int) eParticleEffects.ArcadeOrange]	= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\ArcadeOrange");
			particleEffect[(int) eParticleEffects.ArcadeBlue]	= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\ArcadeBlue");
			particleEffect[(int) eParticleEffects.ArcadePurple] = content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\ArcadePurple");
			particleEffect[(int) eParticleEffects.SoloGreen]				= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\SoloGreen");
			particleEffect[(int) eParticleEffects.SoloRed]					= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\SoloRed");
			particleEffect[(int) eParticleEffects.SoloYellow]				= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\SoloYellow");
			particleEffect[(int) eParticleEffects.SoloOrange]				= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\SoloOrange");
			particleEffect[(int) eParticleEffects.SoloBlue]					= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\SoloBlue");
			particleEffect[(int) eParticleEffects.SoloPurple]				= content.Load<ParticleEffect>(@"Content\Textures\HDReady\Particles\SoloPurple");

			// Emitter textures are set by index inside each effect, so the indices used here
			// assume Intro holds four emitters, DrumkitSelection three, the sparkle and Solo
			// effects two, and every other effect at least one.
			particleEffect[(int) eParticleEffects.Intro][0].ParticleTexture					= cloud;
			particleEffect[(int) eParticleEffects.Intro][1].ParticleTexture					= particle2;
			particleEffect[(int) eParticleEffects.Intro][2].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.Intro][3].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.RecordSparkles][0].ParticleTexture			= particle;
			particleEffect[(int) eParticleEffects.RecordSparkles][1].ParticleTexture			= particle;
			particleEffect[(int) eParticleEffects.LightSparkles][0].ParticleTexture			= particle;
			particleEffect[(int) eParticleEffects.LightSparkles][1].ParticleTexture			= particle;
			particleEffect[(int) eParticleEffects.MenuArcade][0].ParticleTexture					= lensflare;
			particleEffect[(int) eParticleEffects.MenuStageBeam][0].ParticleTexture					= lensflare; 
			particleEffect[(int) eParticleEffects.Rain][0].ParticleTexture			= rain;
			particleEffect[(int) eParticleEffects.DrumkitSelection][0].ParticleTexture		= star;
			particleEffect[(int) eParticleEffects.DrumkitSelection][1].ParticleTexture		= beam;
			particleEffect[(int) eParticleEffects.DrumkitSelection][2].ParticleTexture		= beam;
			particleEffect[(int) eParticleEffects.ArcadeRed][0].ParticleTexture		= lensflare;
			particleEffect[(int) eParticleEffects.ArcadeGreen][0].ParticleTexture		= lensflare; 
			particleEffect[(int) eParticleEffects.ArcadeYellow][0].ParticleTexture		= lensflare;
			particleEffect[(int) eParticleEffects.ArcadeOrange][0].ParticleTexture		= lensflare;
			particleEffect[(int) eParticleEffects.ArcadeBlue][0].ParticleTexture		= lensflare;
			particleEffect[(int) eParticleEffects.ArcadePurple][0].ParticleTexture		= lensflare;
			particleEffect[(int) eParticleEffects.SoloGreen][0].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.SoloGreen][1].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.SoloRed][0].ParticleTexture						= flame;
			particleEffect[(int) eParticleEffects.SoloRed][1].ParticleTexture						= flame;
			particleEffect[(int) eParticleEffects.SoloYellow][0].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.SoloYellow][1].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.SoloOrange][0].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.SoloOrange][1].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.SoloBlue][0].ParticleTexture						= flame;
			particleEffect[(int) eParticleEffects.SoloBlue][1].ParticleTexture						= flame;
			particleEffect[(int) eParticleEffects.SoloPurple][0].ParticleTexture					= flame;
			particleEffect[(int) eParticleEffects.SoloPurple][1].ParticleTexture					= flame;

			// Every slot up to Count must have been loaded above; an enum value added without a load
			// here leaves a null entry, and Initialise fails on it.
			for (int itr = 0; itr < (int) eParticleEffects.Count; itr++)
				particleEffect[itr].Initialise();

			// The renderer's LoadContent is given the same content manager, after every effect has
			// been initialised.
			particleRenderer.LoadContent(content);
		}

		public void Update(GameTime gameTime)
		{
			// Each running effect advances by the frame's elapsed time in seconds.
			for (int itr = 0; itr < currentEffects.Count; itr++)
			{
				int index = (int) currentEffects[itr];
				particleEffect[index].Update((float) gameTime.ElapsedGameTime.TotalSeconds);

				// An effect whose active particle count drops to one or below counts as finished
				// and is removed; itr steps back so the entry that shifts into this slot is not
				// skipped.
				if (particleEffect[index].ActiveParticlesCount <= 1)
				{
					currentEffects.RemoveAt(itr);
					itr--;
				}
			}
		}

		public void Trigger(eParticleEffects effect, Vector2 position)
		{
			// Triggering an effect that is already running fires it again at the new position
			// without adding a duplicate entry, so it is still updated and drawn once per frame.
			particleEffect[((int) effect)].Trigger(position);

			if (!currentEffects.Contains(effect))
				currentEffects.Add(effect);
		}

		public void Draw()
		{
			// Draws only the running effects, in list order.
			for (int itr = 0; itr < currentEffects.Count; itr++)
				particleRenderer.RenderEffect(particleEffect[(int) currentEffects[itr]]);
		}

		public void SetEffectOff()
		{
			// The effects are not reset, only removed from the running list, so Update and Draw
			// skip them until the next Trigger adds them back.
			currentEffects.Clear();
		}
	}
}
