// BandedSwirl: like Swirl, in rings about the centre that twist in turn one way and the other,
// by up to pi times Progress (c0.x), while the new picture (s0) comes in over the old one (s1).
ps_2_0
def c2, 0.5, 4, 2, -1
def c3, 3.141593, 0, 0, 0
def c4, -1.5500992e-006, -2.1701389e-005, 0.0026041667, 0.00026041668
def c5, -0.020833334, -0.12500000, 1.0, 0.50000000
dcl t0.xy
dcl_2d s0
dcl_2d s1
add r0.xy, t0, -c2.x           // offset from the centre
dp2add r0.z, r0, r0, c3.y
rsq r0.w, r0.z
rcp r0.w, r0.w                 // distance
mul r1.x, r0.w, c2.y
frc r1.x, r1.x
mad r1.x, r1.x, c2.z, c2.w
abs r1.x, r1.x
mad r1.x, r1.x, c2.z, c2.w     // -1 to 1 and back across each pair of rings
mul r1.x, r1.x, c3.x
mul r1.x, r1.x, c0.x           // the angle, within -pi to pi
sincos r2.xy, r1.x, c4, c5
mul r3.x, r0.y, r2.y
mul r3.y, r0.y, r2.x
mad r4.x, r0.x, r2.x, -r3.x    // the offset turned by the angle
mad r4.y, r0.x, r2.y, r3.y
add r4.xy, r4, c2.x
texld r5, r4, s1
texld r6, t0, s0
lrp r7, c0.x, r6, r5
mov oC0, r7
