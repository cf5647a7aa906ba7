#!/usr/bin/env python3
# Writes silent placeholder XACT files (ABand.xgs and the .xwb/.xsb banks) as MonoGame's XACT readers parse them.
import os
from struct import pack

RATE = 8000
HERE = os.path.dirname(os.path.abspath(__file__))
CATS = ['Global', 'Default', 'Music']
MUSIC = 2


def write(name, data):
    with open(os.path.join(HERE, name), 'wb') as f:
        f.write(data)


def xgs():
    names = b''.join(n.encode() + b'\0' for n in CATS)
    cats = pack('<BHHBHBB', 0xff, 0, 0, 0, 0, 0xb4, 2) * len(CATS)
    var = pack('<Bfff', 5, 0, 0, 100)  # cue variable ArcadeVolume, public
    vname = b'ArcadeVolume\0'
    o = 0x4d
    head = pack('<4sHHHIIB7H11I', b'XGSF', 46, 42, 0, 0, 0, 3, len(CATS), 1, 0, 0, 0, 0, 0,
                o, o + len(cats), 0, 0, 0, 0, o + len(cats) + len(var),
                o + len(cats) + len(var) + len(names), 0, 0, 0)
    write('ABand.xgs', head + cats + var + names + vname)


def xwb(bank, seconds):
    data = bytes(2 * int(RATE * seconds))
    fmt = 1 << 2 | RATE << 5 | 2 << 23 | 1 << 31  # PCM, mono, 16 bit
    meta = pack('<6I', 0, fmt, 0, len(data), 0, 0)
    bd = pack('<II64sIII', 0, 1, bank.encode(), 24, 64, 4)
    o = 52
    segs = [(o, len(bd)), (o + len(bd), len(meta)), (0, 0), (0, 0), (o + len(bd) + len(meta), len(data))]
    write(bank + '.xwb', pack('<4sII', b'WBND', 46, 44) + b''.join(pack('<II', *s) for s in segs) + bd + meta + data)


def xsb(bank, cues, cat=1, loops=()):
    # Every cue is a simple cue; cues in loops play their wave with an endless loop.
    names = b''.join(n.encode() + b'\0' for n in cues)
    sounds = 0x8a + 64
    one = pack('<BHBhBHHB', 0, cat, 0xb4, 0, 0, 0, 0, 0)
    loop = pack('<BHBhBHB', 1, cat, 0xb4, 0, 0, 0, 1) + pack('<BIHH', 0xb4, sounds + len(one) + 19, 0, 0)
    loop += pack('<BIHBBHBBHH', 1, 1, 0, 0xff, 0, 0, 0, 0xff, 0, 0)
    table = sounds + len(one) + len(loop)
    ncue = table + 5 * len(cues)
    head = pack('<4sHHHIIBHHHHBHHH10I64s', b'SDBK', 46, 43, 0, 0, 0, 3, len(cues), 0, 0, len(cues), 1, 2,
                len(names), 0, table, 0xffffffff, ncue, 0xffffffff, 0xffffffff, 0xffffffff, 0x8a,
                0xffffffff, 0xffffffff, sounds, bank.encode())
    cue = b''.join(pack('<BI', 4, sounds + len(one) if n in loops else sounds) for n in cues)
    write(bank + '.xsb', head + bank.encode().ljust(64, b'\0') + one + loop + cue + names)


def main():
    animals = 'Cow Pig Dog Cat Sheep Donkey Rooster'.split()
    drums = (['cymbal%d' % i for i in range(1, 7)] + ['HiHat%d' % i for i in range(1, 6)]
             + ['snare%d' % i for i in range(1, 15)] + ['Tom%d' % i for i in range(1, 7)]
             + ['bass%d' % i for i in range(1, 10)] + animals)
    bands = ('TheRebels_Ding_Dong TenYearVamp_Got_To_Me Sananda_Recicla HellaDonna_Good_Things Faye_Dont '
             'Bedford_Kinda_Makes_Me LosRockers_Calles_y_Bares JustDave_Waste TheJaywalker_Point_of_no_return '
             'RedVelvet_Tonight Noiseaux_Cessation ImariTones_JesusTrain').split()
    jam = ['tarantela', 'Gloomy days', 'Sexy Seventies', 'Simple Sixties', 'Swing Pop', 'Old strings',
           'KrautRock', 'Kings Riff', 'Punkathon', "R&BZ's"]
    fx = ('flame Drum_solo Move MoveList Enter Back Add GarageDoor car_In Car_out NeonLoop StartGig Flash '
          'chainFast paper sliding page godzilla beep celo delete evilLaugh pause retroGame siren sparks stamp '
          'electricity carAlarm Drill footsteps policeSiren Snake Metronome ArcadeFail cheering_high cheering_med '
          'cheering_low booing CrowdGood CrowdBad TicketIn ticketTear TicketOut TickNumbers LightsOn Pop '
          'brokenStick paperBall degreeCounter failSchool fireRoar Flapping birdLesson MetronomeCStart robotReady '
          'robotPlay Gorilla Hawk Stage Engine chainSlow rain screen AmbianceMenuLessons AmbianceChallenge '
          'AmbianceCredits AmbianceJam AmbianceRehearsal AmbienceLesson AmbianceFail metronomeChallenge fireLoop '
          'Jungle').split()
    xgs()
    for bank, secs in (('DrumKit', 0.2), ('Songs', 40), ('JamSession', 8), ('FX', 0.2)):
        xwb(bank, secs)
    xsb('DrumKit', drums)
    xsb('Songs', [b + s for s in ('_1', '_0') for b in bands], MUSIC)
    xsb('JamSession', jam)
    xsb('FX', fx, loops=fx[fx.index('Stage'):])


main()
